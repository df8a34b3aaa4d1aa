/*
 * MEF-exported panel factory under contract "DistributionRetrive" that builds the sales-protocol
 * manager page for FlowType.DistributionRetrive.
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
    /// 销售合同管理
    /// </summary>
    [Export("DistributionRetrive", typeof(IPanelItemComponentFactory))]
    public class SalesProtocolManagerComponentFactory : AbstractPanelItemComponentFactory
    {
        public SalesProtocolManagerComponentFactory() : base(FlowType.DistributionRetrive)
        {

        }

        protected override UserControl CreateContent()
        {
            return new SalesProtocolManagerPage();
        }

        /// <summary>
        /// The view model is built with its own new SalesProtocolBllService, so each panel talks to
        /// a separate service instance.
        /// </summary>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new SalesProtocolManagerViewModel(new SalesProtocolBllService());
        }


    }
}
