/*
 * Supplies the transaction query tab: MEF exports it as CmdtyTransactionQuery, and it builds a
 * TransactionDetailPage with a TransactionDetailViewModel.
 */
using System.ComponentModel.Composition;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Cmdty
{
    [Export("CmdtyTransactionQuery", typeof(IPanelItemComponentFactory))]
    public class TransactionDetailComponentFactory : AbstractPanelItemComponentFactory
    {
        public TransactionDetailComponentFactory()
            : base(FlowType.CmdtyTransactionQuery)
        {

        }
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            return new TransactionDetailPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            // Each view model gets a fresh TransactionDetailBllService, so no service instance is
            // shared between view models.
            return new TransactionDetailViewModel(new TransactionDetailBllService());
        }
    }
}
