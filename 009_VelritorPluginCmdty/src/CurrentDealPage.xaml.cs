/*
 * Code-behind for the current deal page; the constructor only loads the XAML markup through
 * InitializeComponent.
 */
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// CurrentDealPage.xaml 的交互逻辑
    /// </summary>
    public partial class CurrentDealPage : BasePage
    {
        public CurrentDealPage()
        {
            InitializeComponent();
        }
    }
}
