namespace Allemex.Communication.VO.P8.A0551Z024
{
    /// <summary>
    /// One term price; Seq is an int, so a missing value deserializes as zero, while price stays a
    /// string.
    /// </summary>
    public class TxnDtPrc
    {
        /// <summary>
        /// 序号Seq
        /// </summary>
        public int Seq { get; set; }
        /// <summary>
        /// 交易期限TxnDt
        /// </summary>
        public string TxnDt { get; set; }
        /// <summary>
        /// 交易价格TxnPrc
        /// </summary>
        public string TxnPrc { get; set; }
    }
}
