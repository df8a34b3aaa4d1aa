using System.ComponentModel;

namespace Allemex.Common.UIFrame.ChromePanel
{
    /// <summary>
    /// The Description text is the tab title shown in the UI.
    /// </summary>
    public enum ChromeTabType
    {
        /// <summary>
        /// 新闻资讯-资讯服务
        /// </summary>
        [Description("资讯服务")]
        NewsInfo,

        /// <summary>
        /// 新闻资讯-研究报告
        /// </summary>
        [Description("研究报告")]
        SearchReport,

        /// <summary>
        /// 网页
        /// </summary>
        [Description("浏览器")]
        Html,

        /// <summary>
        /// PDF文件
        /// </summary>
        [Description("PDF")]
        Pdf,

        /// <summary>
        /// 新页签
        /// </summary>
        [Description("新页签")]
        NewTab,

        /// <summary>
        /// 系统页面（随皮肤切换）
        /// </summary>
        [Description("系统")]
        System
    }
}
