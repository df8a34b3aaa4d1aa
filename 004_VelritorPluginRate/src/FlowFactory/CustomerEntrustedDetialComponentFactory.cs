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
    /// <summary>
    /// Registered under FlowType.RateEntrustDetial; the flow type and the export name
    /// must stay paired for the host to route here.
    /// </summary>
    [Export("RateEntrustDetial", typeof(IPanelItemComponentFactory))]
    public class CustomerEntrustedDetialComponentFactory : AbstractPanelItemComponentFactory
    {
        public CustomerEntrustedDetialComponentFactory()
            : base(FlowType.RateEntrustDetial)
        {

        }

        protected override UserControl CreateContent ()
		{
			return new CustomerEntrustedQueryDetialPage();
		}

		protected override IPanelItemViewModel CreateViewModel()
		{
			return new CustomerEntrustedQueryDetialViewModel(new CustomerEntrustedQueryBllService());
		}
    }
}
