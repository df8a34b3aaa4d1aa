/*
 * Code-behind for the SignSearchPage, derived from BasePage; construction only loads its XAML.
 */
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// SignSearchPage.xaml 的交互逻辑
    /// </summary>
    public partial class SignSearchPage : BasePage
    {
        public SignSearchPage()
        {
            InitializeComponent();
        }
    }
}
