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
        SearchReport 
    }
}
