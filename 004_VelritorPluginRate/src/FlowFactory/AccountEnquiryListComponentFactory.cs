/*
 * Exports itself through MEF under the contract name "RateTradeManage" as an
 * IPanelItemComponentFactory and passes FlowType.RateTradeManage to the base class. Its two
 * overrides build the panel's parts: an AccountInquireListPage as content and an
 * AccountInquireListViewModel as the view model.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Rate.FlowFactory
{
    [Export("RateTradeManage", typeof(IPanelItemComponentFactory))]
    public class AccountEnquiryListComponentFactory : AbstractPanelItemComponentFactory
    {
        public AccountEnquiryListComponentFactory()
            : base(FlowType.RateTradeManage)
        {
            
        }

        protected override UserControl CreateContent ()
		{
			return new AccountInquireListPage();
		}

		protected override IPanelItemViewModel CreateViewModel()
		{
			// Each call passes a newly created AccountInquireBllService rather than a shared
			// instance.
			return new AccountInquireListViewModel(new AccountInquireBllService());
		}
    }
}
