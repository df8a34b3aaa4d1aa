using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Allemex.Common.UIFrame.Services;
using Allemex.Common.UIFrame.Service;
using Allemex.Common.UIFrame.Business;

namespace Velritor.Plugin.Rate.FlowFactory
{
    /// <summary>
    /// Contract for opening the new-trade screen; the risk-warning factory is a separate export.
    /// </summary>
    [Export("RateNewTrade", typeof(IPanelItemComponentFactory))]
    public class RateCreatNewRateTradePanelItem : AbstractPanelItemComponentFactory
    {
        public RateCreatNewRateTradePanelItem()
            : base(RateFlowType.CreatNewRateTrade)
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
