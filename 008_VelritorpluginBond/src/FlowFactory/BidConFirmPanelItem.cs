/*
 * Exported through MEF as an IPanelItemComponentFactory under contract "TenderRetrive". It pairs
 * FlowType.TenderRetrive with the bid-result page and its view model.
 */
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
    /// 投标结果查看
    /// </summary>
    [Export("TenderRetrive", typeof(IPanelItemComponentFactory))]
    public class BidConFirmPanelItem : AbstractPanelItemComponentFactory
    {
        public BidConFirmPanelItem() : base(FlowType.TenderRetrive)
        {

        }
        /// <summary>
        /// Each call creates a new page and a new view model; nothing is cached here.
        /// </summary>
        protected override UserControl CreateContent()
        {
            return new BidConFirmationPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new BidConFirmationPageViewModel();
        }
    }
}
