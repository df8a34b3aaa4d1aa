/*
 * Exports itself through MEF under the contract name "RateTradeDetial", which matches the
 * FlowType.RateTradeDetial passed to the base class. It supplies an AccountInquireDetialPage as
 * content and an AccountInquireDetialViewModel as the view model.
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
    [Export("RateTradeDetial", typeof(IPanelItemComponentFactory))]
    public class AccountInquireDetialComponentFactory : AbstractPanelItemComponentFactory
    {
        public AccountInquireDetialComponentFactory()
            : base(FlowType.RateTradeDetial)
        {

        }

        protected override UserControl CreateContent ()
		{
			return new AccountInquireDetialPage();
		}

		protected override IPanelItemViewModel CreateViewModel()
		{
			// Uses the same service type as the trade list factory, newly created on every call.
			return new AccountInquireDetialViewModel(new AccountInquireBllService());
		}
    }
}
