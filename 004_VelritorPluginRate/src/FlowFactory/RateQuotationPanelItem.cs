/*
 * Pairs a RateQuotationPage as content with a RateQuotationPageViewModel, each created fresh on
 * every call.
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
     /// Exported as "RateExchangeQuote" under FlowType.RateExchangeQuote for the quote screen.
     /// </summary>
     [Export("RateExchangeQuote", typeof(IPanelItemComponentFactory))]
    public class RateQuotationPanelItem : AbstractPanelItemComponentFactory
    {
        public RateQuotationPanelItem()
            : base(FlowType.RateExchangeQuote)
        {
        }

        protected override UserControl CreateContent()
        {
            // Returns a new page on each call; the factory keeps no reference to it.
            return new RateQuotationPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            // Built with no arguments, so this factory injects no service into the quote view
            // model.
            return new RateQuotationPageViewModel();
        }
    }
}
