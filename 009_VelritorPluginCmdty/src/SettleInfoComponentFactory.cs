/*
 * Registered through MEF under the export name CmdtySettleInfo, this factory gives the panel
 * framework a SettleInfoPage view and a SettleInfoViewModel for the CmdtySettleInfo flow type
 * passed to the base class.
 */
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 清算参考组件工厂
    /// </summary>
    [Export("CmdtySettleInfo", typeof(IPanelItemComponentFactory))]
    public class SettleInfoComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SettleInfoComponentFactory()
             : base(FlowType.CmdtySettleInfo)
        {

        }

        protected override UserControl CreateContent()
        {
            return new SettleInfoPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            // Each view model gets its own new SettleInfoBllService, so no service instance is
            // shared between panels.
            return new SettleInfoViewModel(new SettleInfoBllService());
        }
    }
}
