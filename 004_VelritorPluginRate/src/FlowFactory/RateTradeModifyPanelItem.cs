/*
 * Builds a new RateTradeModifyPage and a new RateTradeModifyViewModel on each call, constructing
 * the view model without arguments. Like the full and partial reverse factories, it keeps no state
 * between calls and injects no service.
 */
using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Rate.FlowFactory
{
    /// <summary>
    /// Opens the price-change screen through FlowType.RateTradeModify.
    /// </summary>
    [Export("RateTradeModify", typeof(IPanelItemComponentFactory))]
    public class RateTradeModifyPanelItem : AbstractPanelItemComponentFactory
    {
        public RateTradeModifyPanelItem()
            : base(FlowType.RateTradeModify)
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
