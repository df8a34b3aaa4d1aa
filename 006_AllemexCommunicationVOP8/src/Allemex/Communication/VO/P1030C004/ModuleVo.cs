namespace Allemex.Communication.VO.P1030C004
{
    /// <summary>
    /// A menu module record; PgFcMdlGrpSn must match a ModuleGroupVo's value to place it in that
    /// group. MenuDsplSeqNo is an int and defaults to 0 when unset, so unordered modules sort
    /// first. MdlList and MdlAttr stay raw strings with no parsing here.
    /// </summary>
    public class ModuleVo
    {
        /// <summary>
        /// MdlId
        /// </summary>
        public string MdlId { get; set; } //--모듈ID

        /// <summary>
        /// PgFcMdlGrpSn
        /// </summary>
        public string PgFcMdlGrpSn { get; set; } //--프로그램기능모듈그룹일련번호

        /// <summary>
        /// PgfcMdlNm
        /// </summary>
        public string PgfcMdlNm { get; set; } //--프로그램기능모듈명

        /// <summary>
        /// ChnNm
        /// </summary>
        public string ChnNm { get; set; } //--중국어명

        /// <summary>
        /// EngNm
        /// </summary>
        public string EngNm { get; set; } //--영어명

        /// <summary>
        /// MdlList
        /// </summary>
        public string MdlList { get; set; } //--모듈목록

        /// <summary>
        /// MdlAttr
        /// </summary>
        public string MdlAttr { get; set; } //--모듈속성

        /// <summary>
        /// MenuDsplSeqNo
        /// </summary>
        public int MenuDsplSeqNo { get; set; } //--메뉴표시순번

        /// <summary>
        /// ParmChnNm
        /// </summary>
        public string ParmChnNm { get; set; } //--매개변수중국어명

        /// <summary>
        /// MultiTenancyId
        /// </summary>
        public string MultiTenancyId { get; set; } //--MULTI_TENANCY_ID

        /// <summary>
        /// ParmAhnInd
        /// </summary>
        public string ParmAhnInd { get; set; } //--매개변수자동여부
    }
}
