/*
 * Exports under "RateTradeFullReverse" with FlowType.RateTradeFullReverse and builds a new
 * RateTradeFullReversePage with a new RateTradeFullReverseViewModel on each call. The view model
 * takes no constructor arguments, so unlike the trade list factory, no service is injected here.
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
    /// 外汇完整冲正操作
    /// </summary>
    [Export("RateTradeFullReverse", typeof(IPanelItemComponentFactory))]
    public class RateTradeFullReversePanelItem: AbstractPanelItemComponentFactory
    {
        public RateTradeFullReversePanelItem()
            : base(FlowType.RateTradeFullReverse)
        {
        }

        protected override UserControl CreateContent()
        {
            return new RateTradeFullReversePage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new RateTradeFullReverseViewModel();
        }
    }
}
