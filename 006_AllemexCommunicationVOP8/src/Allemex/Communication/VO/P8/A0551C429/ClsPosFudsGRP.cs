namespace Allemex.Communication.VO.P8.A0551C429
{
    /// <summary>
    /// 강제청산평가적립금
    /// </summary>
    public class ClsPosFudsGRP
    {
        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 거래금액
        /// </summary>
        public string TxnAmt { get; set; }
    }
}
