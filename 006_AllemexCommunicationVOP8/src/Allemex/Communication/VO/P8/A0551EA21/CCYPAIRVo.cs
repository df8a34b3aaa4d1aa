namespace Allemex.Communication.VO.P8.A0551EA21
{
    /// <summary>
    /// One row of the currency-pair grid in the A0551EA21 response. Every field is kept as a
    /// string, including the decimal-place counts and the swap adjustment percentage, so callers
    /// must parse them before doing arithmetic. An unset field stays null, and nothing here
    /// validates a code or a number.
    /// </summary>
    public class CCYPAIRVo
    {
        /// <summary>
        /// 현지통화환율산출양식코드
        /// </summary>
        public string FXPrcDetrModCd { get; set; }
        /// <summary>
        /// 자금거래업무구분코드
        /// </summary>
        public string FnMkTnTpCd { get; set; }
        /// <summary>
        /// 통화쌍영문약명
        /// </summary>
        public string CcyPairEngShtNm { get; set; }
        /// <summary>
        /// 피통화통화코드
        /// </summary>
        public string CmdtyCcyCd { get; set; }
        /// <summary>
        /// 준거통화코드
        /// </summary>
        public string ValCcyCd { get; set; }
        /// <summary>
        /// 설명내용
        /// </summary>
        public string Dsc { get; set; }
        /// <summary>
        /// 매매기준율소수점자리치
        /// </summary>
        public string SpotExrtSnbit { get; set; }
        /// <summary>
        /// 선물환가격소수점자리수값
        /// </summary>
        public string FwdPrcDecdgtVal { get; set; }
        /// <summary>
        /// 현금표식
        /// </summary>
        public string CashSnBit { get; set; }
        /// <summary>
        /// 예비표식
        /// </summary>
        public string RsrvSnBit { get; set; }
        /// <summary>
        /// 통화단위방식코드
        /// </summary>
        public string CrBtModCd { get; set; }
        /// <summary>
        /// 약정통화단위방식코드
        /// </summary>
        public string AgrmdcmlCrBtModCd { get; set; }
        /// <summary>
        /// 매도통화영문코드
        /// </summary>
        public string OfrdCcyEngCd { get; set; }
        /// <summary>
        /// 매입통화영문코드
        /// </summary>
        public string OfrCcyEngCd { get; set; }
        /// <summary>
        /// 조건값1설명
        /// </summary>
        public string CndVal1Dsc { get; set; }
        /// <summary>
        /// 조건값2설명
        /// </summary>
        public string CndVal2Dsc { get; set; }
        /// <summary>
        /// 현물환대비선물환스왑조정백분율
        /// </summary>
        public string FwdSwapToSpotAdjPctg { get; set; }
        /// <summary>
        /// 환율가감매매익스포트종류코드
        /// </summary>
        public string ExRtPlsMnNuPcTpCd { get; set; }
    }
}
