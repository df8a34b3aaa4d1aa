namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// Wire shape of one order. The property names are lower camel case to match the back-end field
    /// names. Dates arrive as yyyyMMdd strings. The Str variants hold the same dates as yyyy-MM-dd
    /// for display, so 20240105 becomes 2024-01-05.
    /// </summary>
    public class OrdrGroup
    {
        /// <summary>
        /// 系统生成订单编号
        /// </summary>
        public string fndsTxnOrdrRcrdID { get; set; }
        /// <summary>
        /// 询价来源
        /// </summary>
        public string enqySrcCd { get; set; }
        /// <summary>
        /// 询价时间戳
        /// </summary>
        public string entrstCtOfTm { get; set; }
        /// <summary>
        /// 资金成交订单状态
        /// </summary>
        public string fndsTxnOrdrStCd { get; set; }
        
        /// <summary>
        /// 报价机构编号
        /// </summary>
        public string fnMkTnOpntID { get; set; }
        /// <summary>
        /// 报价机构名称
        /// </summary>
        public string fnMkTnOpntNm { get; set; }
        /// <summary>
        /// 资金市场交易方向
        /// </summary>
        public string fnMkTnDrcCd { get; set; }
        /// <summary>
        /// 资金市场交易品种
        /// </summary>
        public string fnMkTnVrtyCd { get; set; }
        /// <summary>
        /// 实际天数
        /// </summary>
        public string actPrchDys { get; set; }
        /// <summary>
        /// 清算速度
        /// </summary>
        public string clSpCd { get; set; }
        /// <summary>
        /// 起息日
        /// </summary>
        public string valDt { get; set; }
        /// <summary>
        /// 到期日
        /// </summary>
        public string exDat { get; set; }
        /// <summary>
        /// 起息日(格式化：yyyyMMdd==>yyyy-MM-dd)
        /// </summary>
        public string valDtStr { get; set; }
        /// <summary>
        /// 到期日(格式化：yyyyMMdd==>yyyy-MM-dd)
        /// </summary>
        public string exDatStr { get; set; }
        /// <summary>
        /// 申报报价
        /// </summary>
        public string fndsTxnDclPrcDsc { get; set; }
        /// <summary>
        /// 报价方式
        /// </summary>
        public string fndsTxnOfrModCd { get; set; }
        /// <summary>
        /// 申报金额
        /// </summary>
        public string fndsTxnDcAmt { get; set; }
        /// <summary>
        /// 成交利率
        /// </summary>
        public string fndsTxnCfmPrcDsc { get; set; }
        /// <summary>
        /// 成交金额
        /// </summary>
        public string fndsTxnCfmAmt { get; set; }
        /// <summary>
        /// 交易币种
        /// </summary>
        public string ccyCd { get; set; }
        /// <summary>
        /// 资金成交报价明细编号
        /// </summary>
        public string fndsTxnOfrDtlID { get; set; }
        /// <summary>
        /// 资金成交报价记录编号
        /// </summary>
        public string fndsTxnOfrRcrdID { get; set; }
        /// <summary>
        /// 交易员代码
        /// </summary>
        public string trdrID { get; set; }
        /// <summary>
        /// 交易员名称
        /// </summary>
        public string trdrNm { get; set; }
        /// <summary>
        /// 成交报价方式
        /// </summary>
        public string fndsTxnCfmOfrModCd { get; set; }
        /// <summary>
        /// 总账跟踪号
        /// </summary>
        public string ovrlsttnTrckNo { get; set; }
    }
}
