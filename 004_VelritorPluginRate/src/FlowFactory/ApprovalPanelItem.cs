/*
 * Exports under the contract name "RateBondDetail" with FlowType.RateBondDetail and builds a
 * RateApprovalPage with a RateApprovalViewModel. The view model gets a new
 * CustomerEntrustedQueryBllService on each call, not the AccountInquireBllService that the trade
 * list and detail factories use.
 */
using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Velritor.Plugin.Rate.Bll.Service;

namespace Velritor.Plugin.Rate.FlowFactory
{
    [Export("RateBondDetail", typeof(IPanelItemComponentFactory))]
    public class ApprovalPanelItem : AbstractPanelItemComponentFactory
    {
        public ApprovalPanelItem()
            : base(FlowType.RateBondDetail)
        {
        }

        protected override UserControl CreateContent()
        {
            return new RateApprovalPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new RateApprovalViewModel(new CustomerEntrustedQueryBllService());
        }
    }
}
