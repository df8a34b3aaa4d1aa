namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 资金报价推送消息中的一笔报价明细。日期为yyyyMMddHHmmss
    /// </summary>
    public class ZyShGinGrp
    {
        /// <summary>
        /// 资金成交报价明细编号
        /// </summary>
        public string fndsTxnOfrDtlID { get; set; }
        /// <summary>
        /// 资金市场交易品种
        /// </summary>
        public string fnMkTnVrtyCd { get; set; }
        /// <summary>
        /// 实际天数
        /// </summary>
        public string actPrchDys { get; set; }
        /// <summary>
        /// 起息日(yyyyMMddHHmmss)
        /// </summary>
        public string valDtStr { get; set; }
        /// <summary>
        /// 到期日(yyyyMMddHHmmss)
        /// </summary>
        public string exDatStr { get; set; }
        /// <summary>
        /// 报价方式
        /// </summary>
        public string fndsTxnOfrModCd { get; set; }
        /// <summary>
        /// 报价
        /// </summary>
        public string fndsTxnOfrPrcDsc { get; set; }
        /// <summary>
        /// 交易币种
        /// </summary>
        public string ccyCd { get; set; }
        /// <summary>
        /// 报价公布状态(1:有效)
        /// </summary>
        public string fndsTxnOfrAncSt { get; set; }
    }
}
