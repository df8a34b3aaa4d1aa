namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// Header fields shared by a quote record: record ID, title, timestamp, compound flag and
    /// trader. The per-row quote details are held separately in OfferQuotationModel.
    /// </summary>
    public class OfferQuotationCommonModel
    {
        /// <summary>
        /// 资金成交报价记录编号
        /// </summary>
        public string FndsTxnOfrRcrdID { get; set; }

        /// <summary>
        /// 资金成交报价主题
        /// </summary>
        public string FndsTxnOfrTtl { get; set; }

        /// <summary>
        /// 询价时间戳
        /// </summary>
        public string EntrstCtOfTm { get; set; }

        /// <summary>
        /// 复利收益标识
        /// </summary>
        public string FlAmtInd { get; set; }

        /// <summary>
        /// 交易员代码
        /// </summary>
        public string TrdrID { get; set; }

        /// <summary>
        /// 交易员名称
        /// </summary>
        public string TrdrNm { get; set; }

        /// <summary>
        /// Source of the enquiry. Same meaning as EnqySrcCd on the order rows.
        /// </summary>
        public string EnqySrcCd { get; set; }
    }
}
