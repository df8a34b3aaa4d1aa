namespace Allemex.Communication.VO.P8.A0551Z027
{
    /// <summary>
    /// One reminder term for a currency pair; the term and its flag are both strings.
    /// </summary>
    public class TxnTmDtGroupVo
    {
        /// <summary>
        /// 交易期限TxnTmDt
        /// </summary>
        public string TxnTmDt { get; set; }
        /// <summary>
        /// 远掉期标志AncInd
        /// </summary>
        public string AncInd { get; set; }
    }
}
