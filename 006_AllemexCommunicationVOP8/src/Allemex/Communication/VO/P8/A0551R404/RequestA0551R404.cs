/*
 * Carries the values of an A0551R404 request body as a plain data object on top of
 * RequestMsgBodyEntity. Each value is held in a private auto-property ending in an underscore. A
 * public property of the same name without the underscore exposes it, and its getter and setter
 * only pass the value through. Nothing is validated, trimmed or defaulted, so a property that is
 * never set stays null and an empty string is kept as given.
 */
using Allemex.Communication.Msg;
using System.ComponentModel.DataAnnotations;

namespace Allemex.Communication.VO.P8.A0551R404
{
    /// <summary>
    /// Adds fifteen settable string values to RequestMsgBodyEntity. Six of them share names with
    /// RequestA0551R405: FnMktInsnID, CstID, AprvPsnID, AprvPsnNm, WFEXTRPID and WFEXTRPSTNM.
    /// </summary>
    public class RequestA0551R404 : RequestMsgBodyEntity
    {

        #region Fileds

        /// <summary>
        /// The backing members are private auto-properties rather than fields, so each pair behaves
        /// like a single public auto-property. Reflection over private members will find properties
        /// here, not fields.
        /// </summary>
        private string FnMktInsnID_ { set; get; }
        private string CstID_ { set; get; }
        private string CstNm_ { set; get; }
        private string AprvPsnID_ { set; get; }
        private string AprvPsnNm_ { set; get; }
        private string WFEXTRPID_ { set; get; }
        private string WFEXTRPSTNM_ { set; get; }
        private string AprsUnitID_ { set; get; }
        private string ArgNval_ { set; get; }
        private string NextAprvPsnID_ { set; get; }
        private string NextAprvPsnNm_ { set; get; }
        private string NxtStepPcsgPsnPID_ { set; get; }
        private string NxtStepPcsgPsnPstNm_ { set; get; }
        private string FnMktMgTpCd_ { set; get; }
        private string ChkOpin_ { set; get; }
        #endregion 

        #region Properties
        /// <summary>
        /// FnMktInsnID has no summary. Like every property in this class, it accepts any string,
        /// including null or empty, and returns exactly what was last assigned.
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
        ///  고객명
        /// </summary>
        public string CstNm
        {
            get { return CstNm_; }
            set { CstNm_ = value; }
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
        /// <summary>
        ///  결재처리구분코드
        /// </summary>
        public string AprsUnitID
        {
            get { return AprsUnitID_; }
            set { AprsUnitID_ = value; }
        }
        /// <summary>
        ///  인수밸류
        /// </summary>
        public string ArgNval
        {
            // ArgNval is typed as string, so its value is kept as text with no numeric or format
            // check.
            get { return ArgNval_; }
            set { ArgNval_ = value; }
        }
        /// <summary>
        ///  다음결재자번호
        /// </summary>
        public string NextAprvPsnID
        {
            get { return NextAprvPsnID_; }
            set { NextAprvPsnID_ = value; }
        }
        /// <summary>
        ///  다음결재자명
        /// </summary>
        public string NextAprvPsnNm
        {
            get { return NextAprvPsnNm_; }
            set { NextAprvPsnNm_ = value; }
        }
        /// <summary>
        ///  다음단계심사역PID
        /// </summary>
        public string NxtStepPcsgPsnPID
        {
            get { return NxtStepPcsgPsnPID_; }
            set { NxtStepPcsgPsnPID_ = value; }
        }
        /// <summary>
        ///  다음단계심사역직위명
        /// </summary>
        public string NxtStepPcsgPsnPstNm
        {
            get { return NxtStepPcsgPsnPstNm_; }
            set { NxtStepPcsgPsnPstNm_ = value; }
        }
        /// <summary>
        ///  외국환관리유형코드
        /// </summary>
        public string FnMktMgTpCd
        {
            get { return FnMktMgTpCd_; }
            set { FnMktMgTpCd_ = value; }
        }
        /// <summary>
        ///  확인 의견
        /// </summary>
        public string ChkOpin
        {
            // ChkOpin is free text, and no length limit or content check is applied here.
            get { return ChkOpin_; }
            set { ChkOpin_ = value; }
        }

        #endregion
    }
}
