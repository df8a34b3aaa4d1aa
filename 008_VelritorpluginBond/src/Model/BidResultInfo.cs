namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// Plain record with no change notification; every field is kept as unformatted text.
    /// </summary>
    public class BidResultInfo
    {

        /// <summary>
        /// Sequence number of the bid row.
        /// </summary>
        public string SN { get; set; }

        /// <summary>
        /// 债券金额/利率
        /// </summary>
        public string BidBdVal { get; set; }

        /// <summary>
        /// 债券申购数量
        /// </summary>
        public string BdBidNum { get; set; }

        /// <summary>
        /// 中标债券价格（招投标方式）
        /// </summary>
        public string WinBidBdVal { get; set; }

        /// <summary>
        /// 实际中标金额（招投标方式）
        /// </summary>
        public string BdActWinBidNum { get; set; }
    
        /// <summary>
        /// 中标债券价格（招投标方式）
        /// </summary>
        public string WinBidBdPrc { get; set; }

        /// <summary>
        /// 实际承销份额占比（收益率）
        /// </summary>
        public string BdEpcPtRate { get; set; }
        /// <summary>
        ///  应缴款金额
        /// </summary>
        public string BdPyMAmt { get; set; }
    }
}
