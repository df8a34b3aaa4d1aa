/*
 * Code-behind for a tab page whose only logic toggles a border element as a scroll viewer moves,
 * hiding it at the top of the content and showing it once the user scrolls down.
 */
using Allemex.Common.UIFrame.TabPanel;
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View.ForwardExchangeTrading
{
    /// <summary>
    /// ForwardForeignExChangeDocumentPage.xaml 的交互逻辑
    /// </summary>
    public partial class ForwardForeignExChangeDocumentPage : BasePage
    {
        public ForwardForeignExChangeDocumentPage()
        {
            InitializeComponent();
        }

        private void scrollviewer2_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var scroll = sender as ScrollViewer;
            // A vertical offset of exactly 0 means the content is at its top, so the border
            // collapses; any offset above 0 makes it visible.
            this.border.Visibility = scroll.VerticalOffset == 0 ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        }
    }
}
