/*
 * Page code-behind deriving from BasePage; its constructor only builds the elements declared in
 * the XAML.
 */
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SwapTradingApplicationPage.xaml 的交互逻辑
    /// </summary>
    public partial class SwapTradingApplicationPage : BasePage
    {
        public SwapTradingApplicationPage()
        {
            InitializeComponent();
        }
    }
}
