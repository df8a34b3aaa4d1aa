/*
 * Response body for A0541K638 that returns a two-level list. The response holds ItmEnqrListVO
 * entries, and each entry holds EntrstAprvInfPo records of thirteen string values. None of these
 * classes creates either list, so both stay null until something assigns them. Readers must
 * therefore check for null at each level before iterating. The getters return the stored list
 * object itself, so adding or removing items through them changes this response.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541K638
{
    public class ResponseA0541K638 : ResponseMsgBodyEntity
    {
        private List<ItmEnqrListVO> itmEnqrListVO;

        /// <summary>
        /// Reaching a record takes two levels of indexing. For example,
        /// ItmEnqrListVO[0].EntrstAprvInfPo[1] is the second record of the first entry. Indexing
        /// throws if either list is null or too short.
        /// </summary>
        public List<ItmEnqrListVO> ItmEnqrListVO
        {
            get { return  itmEnqrListVO;}
            set { this. itmEnqrListVO = value; }
        }
    }



    /// <summary>
    /// Wrapper whose only content is an inner list. That inner list can be null or empty even when
    /// the outer list has entries.
    /// </summary>
    public class ItmEnqrListVO
    {

        private List<EntrstAprvInfPo> entrstAprvInfPo;

        public List<EntrstAprvInfPo> EntrstAprvInfPo
        {
            get { return entrstAprvInfPo; }
            set { this.entrstAprvInfPo = value; }
        }
    }





    /// <summary>
    /// Holds its values only as strings, and nothing here parses, converts or checks them.
    /// </summary>
    public class EntrstAprvInfPo
    {
        /// <summary>
        /// BrEntrstAprvFormID, DrvtBsnTpCd and FnMktAprvStCd share names with properties on
        /// RequestA0541K638, but no code here copies values between them.
        /// </summary>
        private string brEntrstAprvFormID;

        private string drvtBsnTpCd;

        private string fnMktAprvStCd;

        private string nmlPnpCcyCd;

        private string bOPNmlPnAmt;

        private string valDt;

        private string cptlTxnExDat;


        private string empID;

        private string rspbPsnNm;

        private string ittDt;

        private string suprAprvDt;



        private string txnPpsCd;

        private string fnMkTnTpCd;
        public string BrEntrstAprvFormID
        {
            get { return brEntrstAprvFormID; }
            set { this.brEntrstAprvFormID = value; }
        }
        public string DrvtBsnTpCd
        {
            get { return drvtBsnTpCd; }
            set { this.drvtBsnTpCd = value; }
        }
        public string FnMktAprvStCd
        {
            get { return fnMktAprvStCd; }
            set { this.fnMktAprvStCd = value; }
        }
        public string NmlPnpCcyCd
        {
            get { return nmlPnpCcyCd; }
            set { this.nmlPnpCcyCd = value; }
        }
        public string BOPNmlPnAmt
        {
            get { return bOPNmlPnAmt; }
            set { this.bOPNmlPnAmt = value; }
        }
        public string ValDt
        {
            get { return valDt; }
            set { this.valDt = value; }
        }
        public string CptlTxnExDat
        {
            get { return cptlTxnExDat; }
            set { this.cptlTxnExDat = value; }
        }
        public string EmpID
        {
            get { return empID; }
            set { this.empID = value; }
        }
        public string RspbPsnNm
        {
            get { return rspbPsnNm; }
            set { this.rspbPsnNm = value; }
        }
        public string IttDt
        {
            get { return ittDt; }
            set { this.ittDt = value; }
        }
        public string SuprAprvDt
        {
            get { return suprAprvDt; }
            set { this.suprAprvDt = value; }
        }
        public string TxnPpsCd
        {
            get { return txnPpsCd; }
            set { this.txnPpsCd = value; }
        }
        public string FnMkTnTpCd
        {
            get { return fnMkTnTpCd; }
            set { this.fnMkTnTpCd = value; }
        }
    }
}
