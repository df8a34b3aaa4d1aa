/*
 * Tab page derived from BasePage; its constructor only loads the page's XAML markup.
 */
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// CashFlowPage.xaml 的交互逻辑
    /// </summary>
    public partial class CashFlowPage : BasePage
    {
        public CashFlowPage()
        {
            InitializeComponent();
        }
    }
}
