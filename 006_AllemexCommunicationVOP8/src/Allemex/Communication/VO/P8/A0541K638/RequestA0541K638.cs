/*
 * Request body for A0541K638, extending RequestMsgBodyEntity and holding ten string values. Each
 * property only reads or writes its private field. No property applies validation, parsing or a
 * default, so any value left unset is null.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K638
{

    public class RequestA0541K638:RequestMsgBodyEntity
    {
        private string brEntrstAprvFormID;

        private string aprvPsnID;

        private string aprvPsnNm;

        private string drvtBsnTpCd;

        private string fnMktAprvStCd;

        private string fnMktASPDCd;

        /// <summary>
        /// This field is read and written only through CstID below. The same name also appears on
        /// RequestA0541K637, but that class keeps its own separate field.
        /// </summary>
        private string cstID;

        /// <summary>
        /// EntrstStDt and EntrstEdDt are stored independently as strings. Nothing here compares the
        /// two or checks their format.
        /// </summary>
        private string entrstStDt;


        private string entrstEdDt;

        /// <summary>
        /// RequestA0541K636 also has an HBBnkTxnInd, but the two classes share no code for it.
        /// </summary>
        private string hBBnkTxnInd;


        public string BrEntrstAprvFormID
        {
            get { return brEntrstAprvFormID; }
            set { this.brEntrstAprvFormID = value; }
        }
        public string AprvPsnID
        {
            get { return aprvPsnID; }
            set { this.aprvPsnID = value; }
        }
        public string AprvPsnNm
        {
            get { return aprvPsnNm; }
            set { this.aprvPsnNm = value; }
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
        public string FnMktASPDCd
        {
            get { return fnMktASPDCd; }
            set { this.fnMktASPDCd = value; }
        }


        /// <summary>
        /// 客户id
        /// </summary>
        public string CstID
        {
            get { return cstID; }
            set { this.cstID = value; }
        }

        public string EntrstStDt
        {
            get { return entrstStDt; }
            set { this.entrstStDt = value; }
        }
        public string EntrstEdDt
        {
            get { return entrstEdDt; }
            set { this.entrstEdDt = value; }
        }
        public string HBBnkTxnInd
        {
            get { return hBBnkTxnInd; }
            set { this.hBBnkTxnInd = value; }
        }

    }
}
