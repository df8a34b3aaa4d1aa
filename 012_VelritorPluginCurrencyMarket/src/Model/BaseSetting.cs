namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// Holds fixed export settings, user message texts and request codes. ADDORDER and UPDATEORDER
    /// are string codes "0" and "1", matching the Add and Update values of MnpltIndEnums. FILE_TYPE
    /// is a save dialog filter whose pipe separates the label from the pattern, so changing the
    /// pattern alters which .xls files are offered.
    /// </summary>
    public static class BaseSetting
    {
        /// <summary>
        /// 导出文件名
        /// </summary>
        public const string FILE_NAME = "货币交易历史订单信息";
        /// <summary>
        /// 导出文件类型
        /// </summary>
        public const string FILE_TYPE = "excel文档*.xls|*.xls";
        /// <summary>
        /// 订单信息导出成功
        /// </summary>
        public const string MM0001 = "订单信息导出成功.";
        /// <summary>
        /// 文件Id未获取
        /// </summary>
        public const string MM0002 = "文件Id未获取.";
        /// <summary>
        /// 订单信息导出失败
        /// </summary>
        public const string MM0003 = "订单信息导出失败.";
        /// <summary>
        /// 交易订单查询失败
        /// </summary>
        public const string MM0004 = "交易订单查询失败!";
        /// <summary>
        /// 订阅资金报价信息失败
        /// </summary>
        public const string MM0005 = "订阅资金报价信息失败!";
        /// <summary>
        /// 交易订单撤销成功
        /// </summary>
        public const string MM0006 = "交易订单撤销成功!";
        /// <summary>
        /// 交易订单撤销失败
        /// </summary>
        public const string MM0007 = "交易订单撤销失败!";
        /// <summary>
        /// 客户产品列表获取失败
        /// </summary>
        public const string MM0008 = "客户产品列表获取失败!";
        /// <summary>
        /// 订单提交失败
        /// </summary>
        public const string MM0009 = "订单提交失败!";
        /// <summary>
        /// 未查询到指定条件的订单
        /// </summary>
        public const string MM0010 = "未查询到指定条件的订单!";
        /// <summary>
        /// 做一笔新报价
        /// </summary>
        public const string ADDORDER = "0";
        /// <summary>
        /// 修改报价
        /// </summary>
        public const string UPDATEORDER = "1";
        /// <summary>
        /// 贵重金属类型产品估计代码
        /// </summary>
        public const string PDID = "10015001";
    }
}
