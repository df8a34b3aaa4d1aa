/*
 * Builds the risk-warning panel and hands the page it created to the view model. The two share one
 * RateNewTradeRiskWarningPage instance through the WarningPage field.
 */
using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Rate.FlowFactory
{
    [Export("RateRiskWarning", typeof(IPanelItemComponentFactory))]
    public class RateNewTradeRiskWarningFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// Set only by CreateContent, and holds the page created most recently.
        /// </summary>
        private UserControl WarningPage;
        public RateNewTradeRiskWarningFactory()
            : base(FlowType.RateRiskWarning)
        { 
        }

        protected override UserControl CreateContent()
        {
            WarningPage = new RateNewTradeRiskWarningPage();
            return WarningPage;
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            
            // CreateContent must run first; otherwise WarningPage is still null or holds the page
            // from an earlier call.
            return new RateNewTradeRiskWarningViewModel(WarningPage);
        }
    }
}
