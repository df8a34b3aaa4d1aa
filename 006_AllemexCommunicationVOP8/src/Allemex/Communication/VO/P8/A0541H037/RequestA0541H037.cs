/*
 * Holds one request's fields as a message body derived from the shared request body base, with
 * only auto-implemented string properties and no logic.
 */
namespace Allemex.Communication.VO.P8.A0541H037
{
    //*************************Request*************************

public class RequestA0541H037 : Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// None of these setters validate, so null or empty strings pass through unchanged.
        /// </summary>
        public string CstEntrstDstrDlRcrdID
        {
            get;
            set;
        }
        public string CstEntrstOrdrRcrdID
        {
            get;
            set;
        }
        public string CstID
        {
            get;
            set;
        }
        public string FnMkImtECD
        {
            get;
            set;
        }
        public string BondBidInvIssuInfID
        {
            get;
            set;
        }
        public string TsInstCd
        {
            get;
            set;
        }
        public string DstrShowTpCd
        {
            get;
            set;
        }
        public string CstNm
        {
            get;
            set;
        }
        public string EmpeIdLandNm
        {
            get;
            set;
        }
        public string PDID
        {
            get;
            set;
        }
        /// <summary>
        /// PDID defaults to "1", and a caller can overwrite it; every other property stays null
        /// until set.
        /// </summary>
        public RequestA0541H037()
        {
            PDID = "1";
        }
    }
}
