namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 本方名称(非交易对手)
    /// </summary>
    public class FnMkTnOpntInfo
    {
        /// <summary>
        /// 资金市场交易机构编号
        /// </summary>
        public string FnMkTnOpntID { get; set; }
        /// <summary>
        /// 资金市场交易机构名称
        /// </summary>
        public string FnMkTnOpntNm { get; set; }
    }
}
