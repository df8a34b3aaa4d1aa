namespace Velritor.Plugin.Foreign.Flow
{
    /// <summary>
    /// 分录入口子页签定义
    /// </summary>
    class PageSubFlowType
    {
        /// <summary>
        /// 柜台配额申请
        /// </summary>
        public const string Applay = "Applay";
        /// <summary>
        /// 详细信息
        /// </summary>
        public const string Detail = "Detail";
        /// <summary>
        /// 修改信息
        /// </summary>
        public const string Update = "Update";
        /// <summary>
        /// 询价    
        /// </summary>
        public const string InquiryPrice = "InquiryPrice";
        /// <summary>
        /// 审核
        /// </summary>
        public const string Review = "Review";
        /// <summary>
        /// 授权
        /// </summary>
        public const string Authorization = "Authorization";
        /// <summary>
        /// 自输入
        /// </summary>
        public const string Input = "Input";
        /// <summary>
        /// 市场询价
        /// </summary>
        public const string MarketPriceTrading = "MarketPriceTrading";
        /// <summary>
        /// 订单交易
        /// </summary>
        public const string OrderTrading = "OrderTrading";
        /// <summary>
        /// 锁价交易
        /// </summary>
        public const string LockPriceTrading = "LockPriceTrading";

    }
}
