namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 客户额度(客户级净额)
    /// </summary>
    public class CustomerQuotaModel
    {
        /// <summary>
        /// 客户号
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }
        /// <summary>
        /// 拆借净额
        /// </summary>
        public string LndNetQot { get; set; }
        /// <summary>
        /// 回购净额
        /// </summary>
        public string BybkNetQot { get; set; }
    }
}
