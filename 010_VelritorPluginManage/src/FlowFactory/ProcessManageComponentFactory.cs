/*
 * Provides the process-management tab panel. MEF finds it by the contract "ProcessManage", and the
 * base class, given FlowType.ProcessManage, asks it for a ProcessManagePage control and a
 * ProcessManageViewModel.
 */
using Velritor.Plugin.Manage.View.ProcessManage;
using Velritor.Plugin.Manage.ViewModel.ProcessManage;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Manage.FlowFactory
{
    /// <summary>
    /// The contract name matches the FlowType member passed in the constructor below.
    /// </summary>
    [Export("ProcessManage", typeof(IPanelItemComponentFactory))]
    public class ProcessManageComponentFactory : AbstractPanelItemComponentFactory
    {
        public ProcessManageComponentFactory() : base(FlowType.ProcessManage)
        {
        }

        protected override UserControl CreateContent()
        {
            return new ProcessManagePage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            return new ProcessManageViewModel();
        }
    }
}
