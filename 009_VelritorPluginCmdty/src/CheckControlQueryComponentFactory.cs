/*
 * Registers a panel factory for the approval summary query flow under the export name
 * CmdtyQueryCheckInfo. The base class receives the flow type. Each content request builds a new
 * page, and each view-model request builds a new view model with its own service instance.
 */
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 核准单汇总查询
    /// </summary>
    [Export("CmdtyQueryCheckInfo", typeof(IPanelItemComponentFactory))]
    public class CheckControlQueryComponentFactory : AbstractPanelItemComponentFactory
    {
        public CheckControlQueryComponentFactory()
            : base(FlowType.CmdtyQueryCheckInfo)
        {
        }

        protected override UserControl CreateContent()
        {
            return new CheckControlQueryPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            return new CheckControlQueryViewMedel(new CheckControlQueryBllService());
        }
    }
}
