/*
 * Tab page derived from BasePage; its constructor only calls InitializeComponent to load the
 * page's XAML markup.
 */
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// QuickLockPriceQueryPage.xaml 的交互逻辑
    /// </summary>
    public partial class QuickLockPriceQueryPage : BasePage
    {
        public QuickLockPriceQueryPage()
        {
            InitializeComponent();
        }
    }
}
