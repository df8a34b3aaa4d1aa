/*
 * Code-behind for a BasePage whose constructor only loads the page's XAML through
 * InitializeComponent.
 */
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// 债券做市商市场价格
    /// </summary>
    public partial class BondMrktPricePage : BasePage
    {
        public BondMrktPricePage()
        {
            InitializeComponent();
        }
    }
}
