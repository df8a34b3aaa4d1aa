/*
 * Shared string constants for the K-line chart. A symbol key joins contract and term with Comma,
 * so "USD/CNY" + Comma + Exchange gives "USD/CNY.SPOT". Quote timestamps follow a 14-digit pattern
 * running from year down to second.
 */
namespace Allemex.Common.TradingView
{
    /// <summary>
    /// K线图常量
    /// </summary>
    public static class TradingViewConstant
    {
        /// <summary>
        /// 合约与期限的分隔符（"USD/CNY.SPOT"）
        /// </summary>
        public const string Comma = ".";

        /// <summary>
        /// 默认期限：即期
        /// </summary>
        public const string Exchange = "SPOT";

        /// <summary>
        /// 行情服务无数据时的返回码
        /// </summary>
        public const string Code404 = "404";

        /// <summary>
        /// 行情时间格式（发送日期+发送时间）
        /// </summary>
        public const string DateTimeFormat = "yyyyMMddHHmmss";

        /// <summary>
        /// K线周期（TradingView resolution）
        /// </summary>
        public const string Minute1 = "1";
        /// <summary>
        /// Periods are counted in minutes as digit strings, so an hour is "60"; only the daily
        /// period uses a letter.
        /// </summary>
        public const string Minute3 = "3";
        public const string Minute5 = "5";
        public const string Minute15 = "15";
        public const string Minute30 = "30";
        public const string Hour = "60";
        public const string Day = "D";

        /// <summary>
        /// K线期限参数的实体代码
        /// </summary>
        public const string ParSrcEntId = "TradingViewSymbolTerm";

        /// <summary>
        /// K线期限参数中不作为期限展示的参数值
        /// </summary>
        public const string special = "special";
        /// <summary>
        /// Like special, each of these names one parameter value; the text must equal the stored
        /// value exactly.
        /// </summary>
        public const string allsymbol = "allsymbol";
        public const string csvsymbol = "csvsymbol";
        public const string continoussymbol = "continoussymbol";
        public const string selfsymbol = "selfsymbol";
        public const string reusltsymbol = "reusltsymbol";
    }
}
