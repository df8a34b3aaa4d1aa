/*
 * Exports under "RateHedgingQueryInterbank" with FlowType.RateHedgingQueryInterbank and always
 * builds the interbank query page and view model, with no cache check. The enterprise factory can
 * produce these same two types when the group indicator is "1".
 */
using Velritor.Plugin.Rate.View;
using Velritor.Plugin.Rate.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Rate.FlowFactory
{
    [Export("RateHedgingQueryInterbank", typeof(IPanelItemComponentFactory))]
    public class RateHedgingQueryInterbankComponentFactory : AbstractPanelItemComponentFactory
    {
        public RateHedgingQueryInterbankComponentFactory()
            : base(FlowType.RateHedgingQueryInterbank)
        {
        }

        protected override UserControl CreateContent()
        {
            return new RateHedgingQueryInterbankPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            return new RateHedgingQueryInterbankViewModel();
        }
    }
}
