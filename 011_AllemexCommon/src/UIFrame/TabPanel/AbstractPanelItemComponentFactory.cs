/*
 * Base factory that assembles a PanelItem tab from a page and a view model, both supplied by
 * subclasses through CreateContent and CreateViewModel. Callers should call SetParameter first so
 * the tab takes its caption from the module item, then call BuildPanelItem, which can take a
 * ready-made view model instead of creating one. The factory's FlowType is stamped on the item,
 * and also on the view model when it implements IPageDefinition.
 */
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;

namespace Allemex.Common.UIFrame.TabPanel
{
    public abstract class AbstractPanelItemComponentFactory : IPanelItemComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="flowType">业务类型</param>
        public AbstractPanelItemComponentFactory(FlowType flowType)
        {
            this.FlowType = flowType;
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        public FlowType FlowType { get; private set; }

        /// <summary>
        /// 菜单对象
        /// </summary>
        protected ModuleItem ModuleItemParameter { get; private set; }

        /// <summary>
        /// 获取页面
        /// </summary>
        protected abstract System.Windows.Controls.UserControl CreateContent();

        /// <summary>
        /// 获取页面的viewModel
        /// </summary>
        protected abstract IPanelItemViewModel CreateViewModel();


        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="parameter">参数</param>
        public void SetParameter(ModuleItem parameter)
        {
            this.ModuleItemParameter = parameter;
        }

        /// <summary>
        /// 建造PanelItem
        /// </summary>
        /// <returns>PanelItem</returns>
        public virtual PanelItem BuildPanelItem(IPanelItemViewModel defaultPanelItemViewModel = null)
        {
            // Without an earlier SetParameter call, the tab header falls back to
            // Define.UNKNOWNDECLARE.
            string itemName = Define.UNKNOWNDECLARE;
            if (this.ModuleItemParameter != null)
            {
                itemName = ModuleItemParameter.ChnNm;
            }

            // The page is created in every case; only the view model step is skipped when a view
            // model is passed in.
            System.Windows.Controls.UserControl page = this.CreateContent();

            IPanelItemViewModel panelViewModel = null;
            if(defaultPanelItemViewModel!=null)
            {
                panelViewModel = defaultPanelItemViewModel;
            }
            else
            {
                // CreateViewModel runs only when no view model is passed. It must return non-null,
                // because Parent is assigned below without a check.
                panelViewModel = this.CreateViewModel();
            }
            //传递
            var viewDef = panelViewModel as IPageDefinition;
            if (viewDef !=null)
            {
                viewDef.FlowType = this.FlowType;
            }
            var item = new PanelItem(this.FlowType, itemName, page, panelViewModel);
            // Gives the view model a reference to the tab that hosts it.
            panelViewModel.Parent = item;

            return item;
        }
    }
}
