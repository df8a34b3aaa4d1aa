/*
 * Registers a panel-item factory through MEF under the contract name "CmdtyMoneyIOManage", tied to
 * the CmdtyMoneyIOManage flow. Each time its two overrides are called, they supply a new
 * MoneyIOPage view and a MoneyIOViewModel built on a new MoneyIOBllService.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Cmdty
{
    [Export("CmdtyMoneyIOManage", typeof(IPanelItemComponentFactory))]
    public class MoneyIOComponentFactory : AbstractPanelItemComponentFactory
    {
        public MoneyIOComponentFactory()
            : base(FlowType.CmdtyMoneyIOManage)
        {
        }

        protected override System.Windows.Controls.UserControl CreateContent()
        {
            return new MoneyIOPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            return new MoneyIOViewModel(new MoneyIOBllService());
        }
    }
}
