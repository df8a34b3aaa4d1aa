namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 传参 查看历史成交订单
    /// </summary>
    public class QueryConditions
    {
        /// <summary>
        /// 资金成交状态
        /// </summary>
        public string OrderStatus { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public string PeriodOfValidity { get; set; }
        /// <summary>
        /// 拥有者名称
        /// </summary>
        public string OwnName { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string TransactionType { get; set; }
        /// <summary>
        /// 交易标的
        /// </summary>
        public string Trading { get; set; }
        /// <summary>
        /// 实际天数（下限）
        /// </summary>
        public string AccountDaysStart { get; set; }
        /// <summary>
        /// 实际天数（上限）
        /// </summary>
        public string AccountDaysEnd { get; set; }
        /// <summary>
        /// 清算速度
        /// </summary>
        public string LiquidationSpeed { get; set; }
        /// <summary>
        /// 起息日（开始）
        /// </summary>
        public string ValDtStart { get; set; }
        /// <summary>
        /// 起息日（结束）
        /// </summary>
        public string ValDtEnd { get; set; }
        /// <summary>
        /// 到期日（开始）
        /// </summary>
        public string ExpDateStart { get; set; }
        /// <summary>
        /// 到期日（结束）
        /// </summary>
        public string ExpDateEnd { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public string Price { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public string Money { get; set; }
        /// <summary>
        /// 我方交易员
        /// </summary>
        public string OwnTraders { get; set; }
        /// <summary>
        /// 对手方交易员
        /// </summary>
        public string OtherSideTraders { get; set; }
        /// <summary>
        ///  询价来源
        /// </summary>
        public string InquirySource { get; set; }
        /// <summary>
        /// 交易币种
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// Enquiry date criterion. It is passed through as text like the other date fields.
        /// </summary>
        public string EnqrDt { get; set; }
        /// <summary>
        /// 客户号
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }
    }
}
