namespace Velritor.Plugin.Manage.Flow
{
    /// <summary>
    /// Sub-flow identifiers are compared as strings, so renaming a value breaks any caller matching
    /// the literal.
    /// </summary>
    internal class PageSubFlowType
    {
        /// <summary>
        /// 添加交易员
        /// </summary>
        public const string AddTrader = "AddTrader";

        /// <summary>
        /// 修改交易员
        /// </summary>
        public const string UpdateTrader = "UpdateTrader";

        /// <summary>
        /// 添加交易员权限
        /// </summary>
        public const string AddAuth = "AddAuth";

        /// <summary>
        /// 修改交易员权限
        /// </summary>
        public const string UpdateAuth = "UpdateAuth";

        /// <summary>
        /// 债券
        /// </summary>
        public const string Bond = "Bond";

        /// <summary>
        /// 货币
        /// </summary>
        public const string Currency = "Currency";

        /// <summary>
        /// 外汇
        /// </summary>
        public const string Foreign = "Foreign";

        /// <summary>
        /// 利率
        /// </summary>
        public const string Rate = "Rate";

        /// <summary>
        /// 大宗
        /// </summary>
        public const string Cmdty = "Cmdty";

        /// <summary>
        /// 现货
        /// </summary>
        public const string Smbsncd = "Smbsncd";

        /// <summary>
        /// 密码修改
        /// </summary>
        public const string UpdatePwd = "UpdatePwd";

        /// <summary>
        /// 邮箱修改
        /// </summary>
        public const string UpdateMail = "UpdateMail";

        /// <summary>
        /// 电话修改
        /// </summary>
        public const string UpdateTel = "UpdateTel";

        /// <summary>
        /// 联络地址修改
        /// </summary>
        public const string UpdateCtcAdr = "UpdateCtcAdr";
    }
}
