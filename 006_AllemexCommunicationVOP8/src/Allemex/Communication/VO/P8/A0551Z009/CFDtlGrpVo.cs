namespace Allemex.Communication.VO.P8.A0551Z009
{
    /// <summary>
    /// One cash-flow detail row of an A0551Z009 response. ARMdSN is kept as a string key, and every
    /// amount and date is passed through as text without parsing.
    /// </summary>
    public class CFDtlGrpVo
    {
        /// <summary>
        /// ARM일련번호
        /// </summary>
        public string ARMdSN { get; set; }

        /// <summary>
        /// 원통화코드
        /// </summary>
        public string OrigCcyCd { get; set; }

        /// <summary>
        /// 금융시장상이방향코드
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        /// 건당CF금액
        /// </summary>
        public string EachCFAmt { get; set; }

        /// <summary>
        /// CF일자
        /// </summary>
        public string CFDt { get; set; }

        /// <summary>
        /// 외화표시상세사용내용
        /// </summary>
        public string ExStDtlUseDsc { get; set; }
    }
}
