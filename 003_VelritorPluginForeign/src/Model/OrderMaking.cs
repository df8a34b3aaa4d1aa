namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// Order entry form values, all held as text. The summary for Deadline says trade amount, which
    /// does not match its name.
    /// </summary>
    public class OrderMaking
    {
        /// <summary>
        /// 交易单位
        /// </summary>
        public string UnitType { get; set; }

        /// <summary>
        /// 易货交易方式
        /// </summary>
        public string OrderType { get; set; }

        /// <summary>
        /// 货币对
        /// </summary>
        public string CurrencyPair { get; set; }

        /// <summary>
        /// 品种
        /// </summary>
        public string ItemCategory { get; set; }

        /// <summary>
        /// 交易方向
        /// </summary>
        public string TradingDirection { get; set; }

        /// <summary>
        /// 止盈价
        /// </summary>
        public string StopEarningsPice { get; set; }

        /// <summary>
        /// 止损价
        /// </summary>
        public string StopLossPice { get; set; }

        /// <summary>
        /// 账号（货币1）
        /// </summary>
        public string AccountNumber1 { get; set; }

        /// <summary>
        /// 账号（货币2）
        /// </summary>
        public string AccountNumber2 { get; set; }

        /// <summary>
        /// 金额（货币1）
        /// </summary>
        public string AccountOfMoney1 { get; set; }

        /// <summary>
        /// 金额（货币2）
        /// </summary>
        public string AccountOfMoney2 { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        public string Deadline { get; set; }

        /// <summary>
        /// 账户记账后可用余额
        /// </summary>
        public string Balance { get; set; }

        /// <summary>
        /// 交易截止时间
        /// </summary>
        public string CutOffTime { get; set; }

        /// <summary>
        /// 统计码
        /// </summary>
        public string StatisticalCode { get; set; }

        /// <summary>
        /// 交易码
        /// </summary>
        public string TransactionCode { get; set; }

        /// <summary>
        /// 用途(境外)
        /// </summary>
        public string Purpose { get; set; }

        /// <summary>
        /// 用途明细
        /// </summary>
        public string DetailedUse { get; set; }

        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNumber { get; set; }

        /// <summary>
        /// 附言
        /// </summary>
        public string Rimarks { get; set; }

        /// <summary>
        /// 收付款性质
        /// </summary>
        public string Transaction { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string CellPhone { get; set; }

        /// <summary>
        /// 授信总额度/风险敞口
        /// </summary>
        public string RiskExposure { get; set; }

        /// <summary>
        /// 合格质押品折扣后授信额度
        /// </summary>
        public string QualifiedPledge { get; set; }

        /// <summary>
        /// 保证金账户余额
        /// </summary>
        public string MarginAccount { get; set; }

        /// <summary>
        /// 冻结金额
        /// </summary>
        public string FrozenAmount { get; set; }
    }
}
