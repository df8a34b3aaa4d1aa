/*
 * Exported through MEF under contract "BondMrktPrice" as an IPanelItemComponentFactory. It builds
 * the market-price page and its view model for FlowType.BondMrktPrice.
 */
using Velritor.Plugin.Bond.Flow;
using Velritor.Plugin.Bond.View;
using Velritor.Plugin.Bond.ViewMode;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Bond.FlowFactory
{
    /// <summary>
    /// 债券做市商市场价格
    /// </summary>
    [Export("BondMrktPrice", typeof(IPanelItemComponentFactory))]
    public class BondMrktPriceComponentFactory : AbstractPanelItemComponentFactory
    {
        public BondMrktPriceComponentFactory() : base(FlowType.BondMrktPrice)
        {

        }
        /// <summary>
        /// Each call returns a new instance; the factory keeps no state.
        /// </summary>
        protected override UserControl CreateContent()
        {
            return new BondMrktPricePage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new BondMrktPriceViewModel();
        }
    }
}
