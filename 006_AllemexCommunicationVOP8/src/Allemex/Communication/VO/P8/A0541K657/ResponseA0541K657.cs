/*
 * Carries the A0541K657 response: ResponseA0541K657 extends ResponseMsgBodyEntity and holds a list
 * of INTRTTXNTPLPO rows, each with two string properties. Nothing is initialised, so readers must
 * check the list for null before iterating it.
 */
namespace Allemex.Communication.VO.P8.A0541K657
{
    using Msg;
    using System.Collections.Generic;

    public class ResponseA0541K657 : ResponseMsgBodyEntity
    {
        // 이자_관계_거래_템플릿_PO
        private List<INTRTTXNTPLPO> intRttXntPlPO;
        public List<INTRTTXNTPLPO> IntRttXntPlPO
        {
            get { return intRttXntPlPO; }
            set { intRttXntPlPO = value; }
        }
        public ResponseA0541K657()
        {
        }
    }

    /// <summary>
    /// One row of the response list; both strings stay null unless set.
    /// </summary>
    public class INTRTTXNTPLPO
    {
        // FT_IRNM
        private string ftIRNm;
        public string FtIRNm
        {
            get { return ftIRNm; }
            set { ftIRNm = value; }
        }

        // STCK_IND
        private string stckInd;
        public string StckInd
        {
            get { return stckInd; }
            set { stckInd = value; }
        }
        public INTRTTXNTPLPO()
        {
        }
    }
}
