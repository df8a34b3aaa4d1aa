using Velritor.Plugin.Management.View;
using Velritor.Plugin.Management.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Manage.FlowFactory
{
    /// <summary>
    /// 交易员管理
    /// </summary>
    [Export("TraderManage", typeof(IPanelItemComponentFactory))]
    public class ManagePanelItemComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// Exported as "TraderManage" and tied to FlowType.TraderManage. The view types come from
        /// the Management namespace.
        /// </summary>
        public ManagePanelItemComponentFactory() : base(FlowType.TraderManage) { }

        protected override UserControl CreateContent()
        {
            // A new page is created per panel.
            return new TraderManagementPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            return new TraderManagementViewModel();
        }
    }
}
