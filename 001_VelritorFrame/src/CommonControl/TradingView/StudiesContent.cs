namespace Velritor.Frame.CommonControl.TradingView
{
    /// <summary>
    /// 技术指标按钮项
    /// </summary>
    public class StudiesContent
    {
        /// <summary>
        /// 按钮文字
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 指标标识，点击时传给宿主
        /// </summary>
        public string UniqueValue { get; set; }

        /// <summary>
        /// 中文提示
        /// </summary>
        public string TooltipCH { get; set; }

        /// <summary>
        /// 英文提示
        /// </summary>
        public string TooltipEN { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int KeyNum { get; set; }
    }
}
