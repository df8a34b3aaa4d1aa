namespace Allemex.Common.Cache.Model
{
    /// <summary>
    /// 통화쌍 정보
    /// </summary>
    public class CcypairInfo
    {
        #region [[ Property Values ]]
        /// <summary>
        /// 환율 사용자 할증 할인 방식 코드
        /// </summary>
        public string FxPrcDetrModCd { get; set; }
        /// <summary>
        /// 금융 시장 거래 유형 코드
        /// </summary>
        public string FnMkTnTpCd { get; set; }
        /// <summary>
        /// 통화 영문 약명
        /// </summary>
        public string CcyPairEngShtNm { get; set; }
        /// <summary>
        /// 상품 통화 코드
        /// </summary>
        public string CmdtyCcyCd { get; set; }
        /// <summary>
        /// 자국 통화 코드
        /// </summary>
        public string ValCcyCd { get; set; }
        /// <summary>
        /// 설명
        /// </summary>
        public string Dsc { get; set; }
        /// <summary>
        /// 현물 환율 소수자리 수
        /// </summary>
        public string SpotExrtSnbit { get; set; }
        /// <summary>
        /// 선물 가격 소수 자리 값
        /// </summary>
        public string FwdPrcDecdgtVal { get; set; }
        /// <summary>
        /// 매도 통화 영문 코드
        /// </summary>
        public string OfrdCcyEngCd { get; set; }
        /// <summary>
        /// 매수 통화 영문 코드
        /// </summary>
        public string OfrCcyEngCd { get; set; }
        /// <summary>
        /// 선물 스왑 현물 조정 퍼센트
        /// </summary>
        public string FwdSwapToSpotAdjPctg { get; set; }
        /// <summary>
        /// 환율 가산 음수 단수 처리 유형 코드
        /// </summary>
        public string ExRtPlsMnNuPcTpCd { get; set; }
        #endregion
    }
}
