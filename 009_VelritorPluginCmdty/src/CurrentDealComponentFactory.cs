/*
 * Registers with MEF a factory that builds the current-deal tab: a new page plus a new view model
 * backed by a fresh business service.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;


namespace Velritor.Plugin.Cmdty
{
    [Export("CmdtyCurrentDeal", typeof(IPanelItemComponentFactory))]
    public class CurrentDealComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// The flow type passed to the base ties this factory to the current-deal flow.
        /// </summary>
        public CurrentDealComponentFactory()
            : base(FlowType.CmdtyCurrentDeal)
        {
        }

        protected override UserControl CreateContent()
        {
            return new CurrentDealPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            return new CurrentDealViewModel(new CurrentDealBllService());
        }
    }
}
