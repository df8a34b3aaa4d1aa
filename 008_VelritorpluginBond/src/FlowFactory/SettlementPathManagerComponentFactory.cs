/*
 * MEF-exported panel factory under contract "BondParamMaintain" that builds the settlement-path
 * page for FlowType.BondParamMaintain.
 */
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Flow;
using Velritor.Plugin.Bond.View;
using Velritor.Plugin.Bond.ViewMode;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Bond.FlowFactory
{
    /// <summary>
    /// 结算路径参数维护
    /// </summary>
    [Export("BondParamMaintain", typeof(IPanelItemComponentFactory))]
    public class SettlementPathManagerComponentFactory : AbstractPanelItemComponentFactory
    {
        public SettlementPathManagerComponentFactory() : base(FlowType.BondParamMaintain)
        {
        }

        protected override UserControl CreateContent()
        {
            return new SettlementPathManagerPage();
        }

        /// <summary>
        /// Each view model receives a fresh SettlementPathBllService; no service is shared across
        /// panels.
        /// </summary>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new SettlementPathManagerViewModel(new SettlementPathBllService());
        }
    }
}
