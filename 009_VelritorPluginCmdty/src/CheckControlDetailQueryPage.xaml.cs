/*
 * Code-behind for a query page derived from BasePage; the constructor does nothing beyond loading
 * the page's XAML.
 */
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// CheckControlDetailQueryPage.xaml的交互逻辑
    /// </summary>
    public partial class CheckControlDetailQueryPage : BasePage
    {
        public CheckControlDetailQueryPage()
        {
            InitializeComponent();
        }
    }
}
