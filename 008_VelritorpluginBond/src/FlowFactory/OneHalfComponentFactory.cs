/*
 * Exported through MEF under contract "BondFirstHalf" as an IPanelItemComponentFactory. It
 * supplies the one-half trading page and its view model for FlowType.BondFirstHalf.
 */
using Velritor.Plugin.Bond.Flow;
using Velritor.Plugin.Bond.View;
using Velritor.Plugin.Bond.ViewMode;
using Velritor.Plugin.Bond.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.Plugin.Bond.FlowFactory
{
    /// <summary>
    /// 一手申购交易列表
    /// </summary>
    [Export("BondFirstHalf", typeof(IPanelItemComponentFactory))]
    public class OneHalfComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// 一手申购交易列表构造器
        /// </summary>
        public OneHalfComponentFactory()
            : base(FlowType.BondFirstHalf)
        {
        }
        /// <summary>
        /// A new page and a new view model are created per call; nothing is reused.
        /// </summary>
        protected override UserControl CreateContent()
        {
            return new OneHalfPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            return new OneHalfViewModel();
        }
    }
}
