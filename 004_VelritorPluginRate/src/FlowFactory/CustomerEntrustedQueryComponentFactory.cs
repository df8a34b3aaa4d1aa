using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Rate.FlowFactory
{
    /// <summary>
    /// Opens the follow-up list; RateFollowUpDetialComponentFactory also uses
    /// RateFlowType.MyFollowUp, so the flow type alone does not tell the two apart.
    /// </summary>
    [Export("RateMyFollowUp", typeof(IPanelItemComponentFactory))]
    public class CustomerEntrustedQueryComponentFactory : AbstractPanelItemComponentFactory
    {
        public CustomerEntrustedQueryComponentFactory()
            : base(RateFlowType.MyFollowUp)
        {
        }

        protected override UserControl CreateContent()
        {
            return new RateFollowUpItemsPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            // The view model is built with no service argument, unlike the detail screens.
            return new RateFollowUpItemsViewModel();
        }
    }
}
