namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 利率常量
    /// </summary>
    public static class RateConstant
    {
        /// <summary>
        /// 结算账户类型代码 14-支出账户
        /// </summary>
        public const string ACCOUNT_SETTLEMENT_SetlAccTpCd_14 = "14";

        /// <summary>
        /// 结算账户类型代码 16-收款账户
        /// </summary>
        public const string ACCOUNT_SETTLEMENT_SetlAccTpCd_16 = "16";
    }
}
