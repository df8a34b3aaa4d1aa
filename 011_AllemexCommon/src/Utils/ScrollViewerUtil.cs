using System.Windows;
using System.Windows.Controls;

namespace Allemex.Common.Utils
{
    /// <summary>
    /// 滚动视图帮助类
    /// </summary>
    public static class ScrollViewerUtil
    {
        /// <summary>
        /// 滚动条滚动到底部
        /// </summary>
        /// <param name="element">元素</param>
        /// <param name="scrollViewer">滚动视图</param>
        public static void ScrollViewerToVerticalBottom(FrameworkElement element, ScrollViewer scrollViewer)
        {
            //类似于js, 把滚动条拉到最底部
            scrollViewer.ScrollToVerticalOffset(scrollViewer.ScrollableHeight);
        }
    }
}
