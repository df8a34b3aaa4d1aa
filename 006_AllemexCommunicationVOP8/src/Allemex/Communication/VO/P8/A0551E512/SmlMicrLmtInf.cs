namespace Allemex.Communication.VO.P8.A0551E512
{
    /// <summary>
    ///  금융투자상품 한도통합관리(2017.02) CTR/LOT 별 이행현황 조회응답_SML한도계산결과.[0551E512]
    /// </summary>
    public class SmlMicrLmtInf
    {
        /// <summary>
        /// 한도소진상태코드
        /// </summary>
        public string LmtOcpStCd { get; set; }

        /// <summary>
        /// 가용한도
        /// </summary>
        public string AvlLmt { get; set; }

        /// <summary>
        /// 외화시장가용한도통화코드
        /// </summary>
        public string FnMktAvlLmtCcyCd { get; set; }

        /// <summary>
        /// 개별거래 한도합계금액
        /// </summary>
        public string SItmLmtAmt { get; set; }

        /// <summary>
        /// 외화시장분리한도
        /// </summary>
        public string FnMktSplLmt { get; set; }

        /// <summary>
        /// 신용공여일반거래 한도ID
        /// </summary>
        public string CrGTLmtID { get; set; }

        /// <summary>
        /// 신용공여라인(EXMPT_LMT_WRNT_TXN_TP_CD/CR_GRP_CD/CR_GRP_VRTY_NM_DSC/CR_GRP_VRTY_RT_VAL/CR_LN_BIZ_PRVNM_DSC/CR_LN_EXT_PRVNM_DSC)
        /// </summary>
        public string CrGLn { get; set; }
    }
}
