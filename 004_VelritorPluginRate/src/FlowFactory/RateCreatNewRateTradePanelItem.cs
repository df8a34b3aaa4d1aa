/*
 * Exports under "RateNewTrade" with FlowType.RateNewTrade and builds a RateCreatNewRateTradePage
 * and a RateCreatNewRateTradeViewModel, both created fresh on each call. The view model takes no
 * constructor arguments, so this factory injects no service.
 */
using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Rate.FlowFactory
{
    [Export("RateNewTrade", typeof(IPanelItemComponentFactory))]
    public class RateCreatNewRateTradePanelItem : AbstractPanelItemComponentFactory
    {
        public RateCreatNewRateTradePanelItem()
            : base(FlowType.RateNewTrade)
        {
        }

        protected override UserControl CreateContent()
        {
            return new RateCreatNewRateTradePage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new RateCreatNewRateTradeViewModel();
        }
    }
}
