namespace Allemex.Communication.VO.P8.A0551EA21
{
    /// <summary>
    /// One row of the currency grid in the A0551EA21 response. Every field is a string, and any
    /// field that is never set stays null.
    /// </summary>
    public class CCYVo
    {
        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// 통화영문코드
        /// </summary>
        public string CcyEngCd { get; set; }
        /// <summary>
        /// 예비표식
        /// </summary>
        public string RsrvSnBit { get; set; }
        /// <summary>
        /// 통화단위방식코드
        /// </summary>
        public string CrBtModCd { get; set; }
        /// <summary>
        /// 설명내용
        /// </summary>
        public string Dsc { get; set; }
    }
}
