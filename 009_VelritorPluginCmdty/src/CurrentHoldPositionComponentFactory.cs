/*
 * Exported through MEF as an IPanelItemComponentFactory under the name CmdtyHoldPositionQuery, it
 * ties the commodity hold-position query flow type to a CurrentHoldPositionPage view and a
 * CurrentHoldPositionViewModel.
 */
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 当前持仓组件
    /// </summary>
    [Export("CmdtyHoldPositionQuery", typeof(IPanelItemComponentFactory))]
    public class CurrentHoldPositionComponentFactory : AbstractPanelItemComponentFactory
    {
        public CurrentHoldPositionComponentFactory()
            : base(FlowType.CmdtyHoldPositionQuery)
        {
        }

        /// <summary>
        /// 创建编辑主窗口
        /// </summary>
        /// <returns>用户窗口</returns>
        protected override UserControl CreateContent()
        {
            return new CurrentHoldPositionPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            // Each call builds a new view model over its own new CurrentHoldPositionBllService
            // instance.
            return new CurrentHoldPositionViewModel(new CurrentHoldPositionBllService());
        }
    }
}
