namespace Allemex.Communication.VO.P8.A0541H035
{
    /// <summary>
    /// One bid and winning-bid row of the BWSC group. All amounts, counts, prices and rates arrive
    /// as strings, so callers must parse them before doing arithmetic.
    /// </summary>
    public class BWSCVo
    {
        /// <summary>
        /// 일련번호
        /// </summary>
        public string SN { get; set; }
        /// <summary>
        /// 입찰채권금액
        /// </summary>
        public string BidBdVal { get; set; }
        /// <summary>
        /// 채권입찰수
        /// </summary>
        public string BdBidNum { get; set; }
        /// <summary>
        /// 낙찰채권금액
        /// </summary>
        public string WinBidBdVal { get; set; }
        /// <summary>
        /// 채권실제낙찰수
        /// </summary>
        public string BdActWinBidNum { get; set; }
        /// <summary>
        /// 낙찰채권가격
        /// </summary>
        public string WinBidBdPrc { get; set; }
        /// <summary>
        /// 채권총수익률
        /// </summary>
        public string BdEpcPtRate { get; set; }
        /// <summary>
        /// 채권결제금액
        /// </summary>
        public string BdPyMAmt { get; set; }
    }
}
