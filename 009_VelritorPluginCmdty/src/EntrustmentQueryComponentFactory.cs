/*
 * Supplies the entrustment query tab: MEF exports it under the name CmdtyEntrustmentQuery as an
 * IPanelItemComponentFactory, and its two overrides build the page and its view model.
 */
using System.ComponentModel.Composition;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 委托查询工厂类
    /// </summary>
    [Export("CmdtyEntrustmentQuery", typeof(IPanelItemComponentFactory))]
    public class EntrustmentQueryComponentFactory : AbstractPanelItemComponentFactory
    {
        public EntrustmentQueryComponentFactory()
            : base(FlowType.CmdtyEntrustmentQuery)
        {
        }

        protected override System.Windows.Controls.UserControl CreateContent()
        {
            return new EntrustmentQueryPage();
        }

        /// <summary>
        /// Each call builds a new view model with its own new EntrustmentQueryBllService.
        /// </summary>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new EntrustmentQueryViewModel(new EntrustmentQueryBllService());
        }
    }
}
