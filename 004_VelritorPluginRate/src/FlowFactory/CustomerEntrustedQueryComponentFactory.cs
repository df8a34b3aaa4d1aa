/*
 * Pairs a RateFollowUpItemsPage with a RateFollowUpItemsViewModel created with no constructor
 * arguments. Unlike the trade list, detail and approval factories, it injects no business service.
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
    /// Opens the follow-up list under FlowType.RateMyFollowUp; the detail screen has its own
    /// FlowType.RateFollowUpDetail.
    /// </summary>
    [Export("RateMyFollowUp", typeof(IPanelItemComponentFactory))]
    public class CustomerEntrustedQueryComponentFactory : AbstractPanelItemComponentFactory
    {
        public CustomerEntrustedQueryComponentFactory()
            : base(FlowType.RateMyFollowUp)
        {
        }

        protected override UserControl CreateContent()
        {
            return new RateFollowUpItemsPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            // A new view model is built on each call, and this factory caches nothing.
            return new RateFollowUpItemsViewModel();
        }
    }
}
