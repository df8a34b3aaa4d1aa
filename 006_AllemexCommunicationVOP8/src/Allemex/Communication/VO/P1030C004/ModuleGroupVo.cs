namespace Allemex.Communication.VO.P1030C004
{
    /// <summary>
    /// A module group record for the menu; modules point back to it through PgFcMdlGrpSn, which is
    /// kept as a string, and MenuDsplSeqNo orders groups when shown.
    /// </summary>
    public class ModuleGroupVo
    {
        /// <summary>
        /// PgFcMdlGrpSn
        /// </summary>
        public string PgFcMdlGrpSn { get; set; } //--프로그램기능모듈그룹일련번호

        /// <summary>
        /// PgFcMdlGrpChnNm
        /// </summary>
        public string PgFcMdlGrpChnNm { get; set; } //--프로그램기능모듈그룹중국어명

        /// <summary>
        /// ChnNm
        /// </summary>
        public string ChnNm { get; set; } //--중국어명

        /// <summary>
        /// EngNm
        /// </summary>
        public string EngNm { get; set; } //--영어명

        /// <summary>
        /// SuprUsrGrpId
        /// </summary>
        public string SuprUsrGrpId { get; set; } //--상위사용자그룹ID

        /// <summary>
        /// MenuDsplSeqNo
        /// </summary>
        public int MenuDsplSeqNo { get; set; } //--메뉴표시순번

        /// <summary>
        /// MultiTenancyId
        /// </summary>
        public string MultiTenancyId { get; set; }
    }
}
