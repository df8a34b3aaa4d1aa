/*
 * Registers the approval-process panel under "TraderAuthManage" as an IPanelItemComponentFactory.
 * CreateContent yields the AuthManagePage control, and CreateViewModel yields the
 * AuthManageViewModel that the panel item pairs with it.
 */
using Velritor.Plugin.Manage.Bll.Services;
using Velritor.Plugin.Manage.View;
using Velritor.Plugin.Manage.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Manage.FlowFactory
{
    /// <summary>
    /// 审批流程管理
    /// </summary>
    [Export("TraderAuthManage", typeof(IPanelItemComponentFactory))]
    public class AuthManageComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// Exported as a panel item under "TraderAuthManage" and bound to FlowType.TraderAuthManage.
        /// </summary>
        public AuthManageComponentFactory() : base(FlowType.TraderAuthManage) { }

        protected override UserControl CreateContent()
        {
            return new AuthManagePage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            // Each call builds a new AuthManageBllService, so view models made by separate calls
            // don't share a service instance.
            return new AuthManageViewModel(new AuthManageBllService());
        }
    }
}
