/*
 * Exports under "RateTradePartReverse" with FlowType.RateTradePartReverse and builds a new
 * RateTradePartReversePage with a new RateTradePartReverseViewModel on each call. As in the full
 * reverse factory, the view model takes no arguments and no service is injected.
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
    /// 外汇部分冲正
    /// </summary>
    [Export("RateTradePartReverse", typeof(IPanelItemComponentFactory))]
    public class RateTradePartReversePanelItem: AbstractPanelItemComponentFactory
    {
        public RateTradePartReversePanelItem()
            : base(FlowType.RateTradePartReverse)
        {
        }

        protected override UserControl CreateContent()
        {
            return new RateTradePartReversePage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new RateTradePartReverseViewModel();
        }
    }
}
