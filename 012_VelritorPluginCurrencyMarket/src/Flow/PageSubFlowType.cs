namespace Velritor.Plugin.CurrencyMarket.Flow
{
    /// <summary>
    /// 商机画子流程类型
    /// </summary>
    internal class PageSubFlowType
    {
        /// <summary>
        /// 新增资金/利率报价子流程类型
        /// </summary>
        public const string AddCapitalOffer = "AddCapitalOffer";
        /// <summary>
        /// 修改资金/利率报价子流程类型
        /// </summary>
        public const string UpdateCapitalOffer = "UpdateCapitalOffer";
    }
}
