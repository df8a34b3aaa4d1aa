/*
 * Exported through MEF under the contract name "CmdtyDefault" as a panel item factory; it builds a
 * DefaultPage and a DefaultPageViewModel.
 */
using System.Windows.Controls;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;

namespace Velritor.Plugin.Cmdty
{
    [Export("CmdtyDefault", typeof (IPanelItemComponentFactory))]
    public class DefaultPageComponentFactory : AbstractPanelItemComponentFactory
    {
        public DefaultPageComponentFactory()
            : base(FlowType.CmdtyDefault)
        {
        }

        /// <summary>
        /// 构建TAB页面窗体
        /// </summary>
        /// <returns></returns>
        protected override UserControl CreateContent()
        {
            return new DefaultPage();
        }

        /// <summary>
        /// 默认的ViewModel
        /// </summary>
        /// <returns></returns>
        protected override IPanelItemViewModel CreateViewModel()
        {
            // Each call creates a fresh business service for the new view model.
            return new DefaultPageViewModel(new DefaultPageBllService());
        }
    }
}
