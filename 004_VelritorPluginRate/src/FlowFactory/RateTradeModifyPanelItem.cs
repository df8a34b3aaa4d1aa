using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Rate.FlowFactory
{
    /// <summary>
    /// Opens the price-change screen through RateFlowType.TradeModifyPrice.
    /// </summary>
    [Export("RateTradeModify", typeof(IPanelItemComponentFactory))]
    public class RateTradeModifyPanelItem : AbstractPanelItemComponentFactory
    {
        public RateTradeModifyPanelItem()
            : base(RateFlowType.TradeModifyPrice)
        { 
        }

        protected override UserControl CreateContent()
        {
            return new RateTradeModifyPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            return new RateTradeModifyViewModel();
        }
    }
}
