using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0541H035
{
    /// <summary>
    /// 中标统计明细(债券观察下)
    /// </summary>
    public class WINBidDTL
    {
        /// <summary>
        /// 交易数量/金额代码
        /// </summary>
        public string TxnNumUnCd { get; set; }
        /// <summary>
        /// 中标量/额
        /// </summary>
        public string WinBidBdVal { get; set; }
        /// <summary>
        /// 中标利率/价格
        /// </summary>
        public string HghstAccpBdMlt { get; set; }
        /// <summary>
        /// 加权中标利率/价格
        /// </summary>
        public string AdlFldBidMlt { get; set; }
        /// <summary>
        /// 公开市场投放合计中标量
        /// </summary>
        public string BondInvtBsnPlsuBidNum { get; set; }
        /// <summary>
        /// 总发行量
        /// </summary>
        public string IssuTotWinBidNum { get; set; }
        /// <summary>
        /// 公开市场投放实际支付总金额
        /// </summary>
        public string BondInvtBsnPlsuPyMAmt { get; set; }
        /// <summary>
        /// 公开市场投放合计投标量
        /// </summary>
        public string BondInvtBsnPAIuBidNum { get; set; }
        /// <summary>
        /// 公开市场追加投放合计中标量
        /// </summary>
        public string AddtIssuTotWinBidNum { get; set; }
        /// <summary>
        /// 公开市场投放现场机动（场外交易）合计实际支付总金额
        /// </summary>
        public string BondInvtBsnPmAIPyMAmt { get; set; }
    }
}
