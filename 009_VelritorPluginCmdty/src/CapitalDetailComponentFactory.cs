/*
 * Registered through MEF under the export name CmdtyFinancialPosition, this factory supplies the
 * panel framework with a CapitalDetailPage view and a CapitalDetailViewModel for the
 * CmdtyFinancialPosition flow type passed to the base class.
 */
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 交割资金查询
    /// </summary>
    [Export("CmdtyFinancialPosition", typeof(IPanelItemComponentFactory))]
    public class CapitalDetailComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CapitalDetailComponentFactory()
             : base(FlowType.CmdtyFinancialPosition)
        {

        }
        protected override UserControl CreateContent()
        {
            return new CapitalDetailPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            // Each call builds a new CapitalDetailBllService, so view models created by this
            // factory never share a service instance.
            return new CapitalDetailViewModel(new CapitalDetailBllService());
        }
    }
}
