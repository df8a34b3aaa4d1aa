/*
 * Defines the A0551R405 response body as a ResponseMsgBodyEntity that holds a list of
 * QryApproveResultListGRP rows, each row being a flat set of string values. Rows use the same
 * private-backing, public pass-through property pattern as the request types and apply no
 * conversion, so amounts and dates stay text in both directions. Five row properties share names
 * with RequestA0551R405.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551R405
{
    public class ResponseA0551R405 : ResponseMsgBodyEntity
    {

        /// <summary>
        /// The list has no initializer, so it is null until it is assigned or filled by
        /// deserialization. Readers must check for null as well as for an empty list. The property
        /// name matches the row type name, which C# allows.
        /// </summary>
        public List<QryApproveResultListGRP> QryApproveResultListGRP { get; set; }

    }


    /// <summary>
    /// Each row carries twelve string values and no behaviour, and any of them may be null.
    /// </summary>
    public class QryApproveResultListGRP
    {
        #region //필드
        private string FnMktInsnID_ { set; get; }
        private string FnMktClntEndTxnModCd_ { set; get; }
        private string FnMkTnTpCd_ { set; get; }
        private string TxnPpsCd_ { set; get; }
        private string NmlPnpCcyCd_ { set; get; }
        /// <summary>
        /// BOPNmlPnAmt is kept as a string. A caller needing a number must parse it and handle
        /// null, empty or non-numeric text itself.
        /// </summary>
        private string BOPNmlPnAmt_ { set; get; }
        /// <summary>
        /// IttDt, ValDt and CptlTxnExDat are plain strings, with no date or format parsing on
        /// either get or set.
        /// </summary>
        private string IttDt_ { set; get; }
        private string ValDt_ { set; get; }
        private string CptlTxnExDat_ { set; get; }
        private string FnMktClntECEntrstStCd_ { set; get; }
        /// <summary>
        /// EmpID and RspbPsnNm are stored separately, and nothing here ties one to the other.
        /// </summary>
        private string EmpID_ { set; get; }
        private string RspbPsnNm_ { set; get; }
        public string FnMktInsnID
        {
            get { return FnMktInsnID_; }
            set { FnMktInsnID_ = value; }
        }
        public string FnMktClntEndTxnModCd
        {
            get { return FnMktClntEndTxnModCd_; }
            set { FnMktClntEndTxnModCd_ = value; }
        }
        public string FnMkTnTpCd
        {
            get { return FnMkTnTpCd_; }
            set { FnMkTnTpCd_ = value; }
        }
        /// <summary>
        ///  거래처리구분코드
        /// </summary>
        public string TxnPpsCd
        {
            get { return TxnPpsCd_; }
            set { TxnPpsCd_ = value; }
        }
        /// <summary>
        ///  외화명목원화통화코드
        /// </summary>
        public string NmlPnpCcyCd
        {
            get { return NmlPnpCcyCd_; }
            set { NmlPnpCcyCd_ = value; }
        }
        /// <summary>
        ///  BOP명목원화금액
        /// </summary>
        public string BOPNmlPnAmt
        {
            get { return BOPNmlPnAmt_; }
            set { BOPNmlPnAmt_ = value; }
        }
        /// <summary>
        ///  입력일자
        /// </summary>
        public string IttDt
        {
            get { return IttDt_; }
            set { IttDt_ = value; }
        }
        /// <summary>
        ///  처리일자
        /// </summary>
        public string ValDt
        {
            get { return ValDt_; }
            set { ValDt_ = value; }
        }
        /// <summary>
        ///  자본거래면제사유코드
        /// </summary>
        public string CptlTxnExDat
        {
            get { return CptlTxnExDat_; }
            set { CptlTxnExDat_ = value; }
        }
        public string FnMktClntECEntrstStCd
        {
            get { return FnMktClntECEntrstStCd_; }
            set { FnMktClntECEntrstStCd_ = value; }
        }
        /// <summary>
        ///  사원번호
        /// </summary>
        public string EmpID
        {
            get { return EmpID_; }
            set { EmpID_ = value; }
        }
        /// <summary>
        ///  담당자명칭
        /// </summary>
        public string RspbPsnNm
        {
            get { return RspbPsnNm_; }
            set { RspbPsnNm_ = value; }
        }
        #endregion //필드

    }
}
