/*
 * Builds browser tabs. BuildPanelItem takes a title from ModuleItemParameter, the page from
 * CreateContent and a view model from the caller or CreateViewModel. It then wraps them in a
 * ChromePanelItem and links the view model back to that item.
 */
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;

namespace Allemex.Common.UIFrame.ChromePanel.ComponentFactory
{
    /// <summary>
    /// 浏览器Panel工厂抽象类：建造的PanelItem是IChromePanelItem
    /// </summary>
    public abstract class AbstractChromeComponentFactory : AbstractPanelItemComponentFactory
    {
        public AbstractChromeComponentFactory(FlowType flowType)
            : base(flowType)
        {
        }

        /// <summary>
        /// 建造浏览器PanelItem
        /// </summary>
        public override PanelItem BuildPanelItem(IPanelItemViewModel defaultPanelItemViewModel = null)
        {
            // Without a ModuleItemParameter, the tab title falls back to Define.UNKNOWNDECLARE.
            string itemName = this.ModuleItemParameter != null ? this.ModuleItemParameter.ChnNm : Define.UNKNOWNDECLARE;
            System.Windows.Controls.UserControl page = this.CreateContent();
            // A view model passed in is used as is, and CreateViewModel runs only when the
            // argument is null. CreateContent above runs in either case.
            IPanelItemViewModel panelViewModel = defaultPanelItemViewModel ?? this.CreateViewModel();
            var viewDef = panelViewModel as IPageDefinition;
            // Only view models that also implement IPageDefinition are given the factory's
            // FlowType.
            if (viewDef != null)
            {
                viewDef.FlowType = this.FlowType;
            }
            var item = new ChromePanelItem(this.FlowType, itemName, page, panelViewModel);
            // The back-link is set after construction, because the item needs the view model
            // first.
            panelViewModel.Parent = item;
            return item;
        }
    }
}
