namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// A0541H234查询历史资金成交入参
    /// </summary>
    public class CstGRP
    {
        /// <summary>
        /// 客户号
        /// </summary>
        public string cstID { get; set; }
    }
}
