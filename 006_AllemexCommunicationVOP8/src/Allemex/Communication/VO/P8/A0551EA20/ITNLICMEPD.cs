namespace Allemex.Communication.VO.P8.A0551EA20
{
    /// <summary>
    /// One row of the internationally controlled warning transaction grid. The three detail
    /// category fields share the same label, so they can only be told apart by their position.
    /// </summary>
    public class ITNLICMEPD
    {
        /// <summary>
        /// 거래세부구분
        /// </summary>
        public string DtlCgy1 { get; set; }
        /// <summary>
        /// 거래세부구분
        /// </summary>
        public string DtlCgy2 { get; set; }
        /// <summary>
        /// 거래세부구분
        /// </summary>
        public string DtlCgy3 { get; set; }
        /// <remarks>
        /// SAFE거래식별번호
        /// </remarks>
        public string SAFETxnID { get; set; }
        /// <summary>
        /// 국제통제경고거래명
        /// </summary>
        public string ItnlIcmEpdTxnNm { get; set; }
    }
}
