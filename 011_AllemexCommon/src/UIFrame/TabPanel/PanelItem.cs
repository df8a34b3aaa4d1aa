/*
 * Tab item that carries one business flow's page and view model, and passes tab events on to that
 * view model. The constructor links page, view model and tab. Selecting the tab calls
 * VisibleAction, deselecting it calls HiddenAction, and SetVMParam forwards a parameter. Closed is
 * called by whatever removes the tab, so the view model can release resources through
 * ViewUnLoaded. Each of these calls does nothing when the view model is null.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;

namespace Allemex.Common.UIFrame.TabPanel
{
    /// <summary>
    /// 框架自带的业务操作载体
    /// </summary>
    public class PanelItem : TabItem
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="flowType">业务类型</param>
        /// <param name="tabName">Panel页Tab的名称</param>
        /// <param name="content">Panel页的内容</param>
        /// <param name="panelViewModel">控件的DataContext</param>
        public PanelItem(FlowType flowType, string tabName, UserControl content, IPanelItemViewModel panelViewModel)
        {
            // A new GUID for each instance, so two tabs with the same FlowType still have distinct
            // keys.
            this.Key = System.Guid.NewGuid().ToString();
            this.FlowType = flowType;
            this.Header = tabName;
            this.Content = content;
            this.PanelViewModel = panelViewModel;
            if (panelViewModel != null)
            {
                // Gives the view model a reference back to its page; skipped when no view model is
                // supplied.
                this.PanelViewModel.Page = content;
            }
            this.DataContext = panelViewModel;
        }

        /// <summary>
        /// key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 业务类型
        /// </summary>
        public FlowType FlowType { get; private set; }

        /// <summary>
        /// 可视化绑定数据模型
        /// </summary>
        public IPanelItemViewModel PanelViewModel { get; private set; }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="parameter">参数</param>
        public void SetVMParam(object parameter)
        {
             // A null parameter is ignored and leaves IsItemParamLoaded unchanged.
             if(parameter!=null)
             {
                  if (this.PanelViewModel!=null)
                  {
                       // The flag is raised before SetItemParam runs, so it stays true even if
                       // that call throws.
                       PanelViewModel.IsItemParamLoaded = true;

                       PanelViewModel.SetItemParam(parameter);
                  }
             }
        }


        /// <summary>
        /// 选中一个
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSelected(RoutedEventArgs e)
        {
            base.OnSelected(e);
            if (this.PanelViewModel != null)
            {
                this.PanelViewModel.VisibleAction();
            }
        }

        /// <summary>
        /// 取消选中
        /// </summary>
        /// <param name="e"></param>
        protected override void OnUnselected(RoutedEventArgs e)
        {
            base.OnUnselected(e);
            if (this.PanelViewModel != null)
            {
                this.PanelViewModel.HiddenAction();
            }
        }

        /// <summary>
        /// 关闭操作项（关闭后提示做释放操作）
        /// </summary>
        public void Closed()
        {
            if (this.PanelViewModel != null)
            {
                var result = this.PanelViewModel as IViewViewModel;

                // Only view models that also implement IViewViewModel get the unload call. The tab
                // itself is not removed here.
                if(result!=null)
                {
                    result.ViewUnLoaded();
                }
            }
        }
    }
}
