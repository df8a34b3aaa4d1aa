namespace Allemex.Communication.VO.P1.P1030C012
{
    /// <summary>
    /// 다국어METAGRP
    /// </summary>
    public class ModuleGroupVo
    {
        /// <summary>
        /// 프로그램모듈그룹상호
        /// </summary>
        public string PgFcMdlGrpSn { get; set; }

        /// <summary>
        /// 프로그램모듈그룹한글명
        /// </summary>
        public string PgFcMdlGrpChnNm { get; set; }

        /// <summary>
        /// 한글명
        /// </summary>
        public string ChnNm { get; set; }

        /// <summary>
        /// 영문명
        /// </summary>
        public string EngNm { get; set; }

        /// <summary>
        /// 상위사용자그룹ID
        /// </summary>
        public string SuprUsrGrpId { get; set; }

        /// <summary>
        /// 메뉴표시순서번호
        /// </summary>
        public int MenuDsplSeqNo { get; set; }

        /// <summary>
        /// 다중테넌시ID
        /// </summary>
        public string MultiTenancyId { get; set; }
    }
}
