/*
 * Builds a RateFollowUpDetialPage as content and a RateFollowUpDetialViewModel as the view model,
 * both new on each call.
 */
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Rate.FlowFactory
{
    /// <summary>
    /// Opens the follow-up detail under FlowType.RateFollowUpDetail, apart from the follow-up list.
    /// </summary>
    [Export("RateFollowUpDetail", typeof(IPanelItemComponentFactory))]
    public class RateFollowUpDetialComponentFactory : AbstractPanelItemComponentFactory
    {
        public RateFollowUpDetialComponentFactory()
            : base(FlowType.RateFollowUpDetail)
        {

        }

        protected override UserControl CreateContent()
        {
            return new RateFollowUpDetialPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            // Injects a new AccountInquireBllService, the same service type that the trade list
            // and trade detail factories use. The approval factory uses
            // CustomerEntrustedQueryBllService instead.
            return new RateFollowUpDetialViewModel(new AccountInquireBllService());
        }
    }
}
