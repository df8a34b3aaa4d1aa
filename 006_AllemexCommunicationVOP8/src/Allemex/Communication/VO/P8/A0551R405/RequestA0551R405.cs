/*
 * Carries the values of an A0551R405 request body on top of RequestMsgBodyEntity, using the same
 * pattern as RequestA0551R404: private underscore-suffixed auto-properties behind public
 * pass-through properties. Five of the values share names with properties of each
 * QryApproveResultListGRP row in the response: FnMktInsnID, FnMktClntEndTxnModCd, FnMkTnTpCd,
 * TxnPpsCd and FnMktClntECEntrstStCd. Properties that are never set stay null.
 */
using Allemex.Communication.Msg;
using System.ComponentModel.DataAnnotations;

namespace Allemex.Communication.VO.P8.A0551R405
{
    public class RequestA0551R405 : RequestMsgBodyEntity
    {

        #region Fileds

        /// <summary>
        /// There are twelve backing members, all strings. The two dates are stored as text, so no
        /// date format is checked here, and no ordering between them is checked either; a start
        /// later than the end is accepted as is.
        /// </summary>
        private string TxnStDt_ { set; get; }
        private string TxnEdDt_ { set; get; }
        private string FnMkTnTpCd_ { set; get; }
        private string FnMktClntECEntrstStCd_ { set; get; }
        private string TxnPpsCd_ { set; get; }
        private string FnMktClntEndTxnModCd_ { set; get; }
        private string FnMktInsnID_ { set; get; }
        private string CstID_ { set; get; }
        private string AprvPsnID_ { set; get; }
        private string AprvPsnNm_ { set; get; }
        private string WFEXTRPID_ { set; get; }
        private string WFEXTRPSTNM_ { set; get; }
        #endregion 

        #region Properties
        /// <summary>
        ///  내역시작일자
        /// </summary>
        public string TxnStDt
        {
            get { return TxnStDt_; }
            set { TxnStDt_ = value; }
        }
        /// <summary>
        ///  내역종료일자
        /// </summary>
        public string TxnEdDt
        {
            get { return TxnEdDt_; }
            set { TxnEdDt_ = value; }
        }
        /// <summary>
        /// FnMkTnTpCd, FnMktClntECEntrstStCd and FnMktClntEndTxnModCd have no summary. The same
        /// three names appear on QryApproveResultListGRP, so renaming one here breaks that name
        /// match unless the row is renamed too.
        /// </summary>
        public string FnMkTnTpCd
        {
            get { return FnMkTnTpCd_; }
            set { FnMkTnTpCd_ = value; }
        }
        public string FnMktClntECEntrstStCd
        {
            get { return FnMktClntECEntrstStCd_; }
            set { FnMktClntECEntrstStCd_ = value; }
        }
        /// <summary>
        ///  거래처리구분코드
        /// </summary>
        public string TxnPpsCd
        {
            get { return TxnPpsCd_; }
            set { TxnPpsCd_ = value; }
        }
        public string FnMktClntEndTxnModCd
        {
            get { return FnMktClntEndTxnModCd_; }
            set { FnMktClntEndTxnModCd_ = value; }
        }
        /// <summary>
        /// FnMktInsnID appears with the same name and string type on RequestA0551R404 and on each
        /// response row.
        /// </summary>
        public string FnMktInsnID
        {
            get { return FnMktInsnID_; }
            set { FnMktInsnID_ = value; }
        }
        /// <summary>
        ///  고객번호
        /// </summary>
        public string CstID
        {
            get { return CstID_; }
            set { CstID_ = value; }
        }
        /// <summary>
        ///  결재자번호
        /// </summary>
        public string AprvPsnID
        {
            get { return AprvPsnID_; }
            set { AprvPsnID_ = value; }
        }
        /// <summary>
        ///  결재자명
        /// </summary>
        public string AprvPsnNm
        {
            get { return AprvPsnNm_; }
            set { AprvPsnNm_ = value; }
        }
        /// <summary>
        ///  진행직원번호
        /// </summary>
        public string WFEXTRPID
        {
            get { return WFEXTRPID_; }
            set { WFEXTRPID_ = value; }
        }
        /// <summary>
        ///  진행직원명
        /// </summary>
        public string WFEXTRPSTNM
        {
            get { return WFEXTRPSTNM_; }
            set { WFEXTRPSTNM_ = value; }
        }

        #endregion
    }

}
