/*
 * Base factory that builds a Window and binds a view model to it. Subclasses supply both through
 * CreateWindow and CreateViewModel, and BuildWindow joins them.
 */
using System.Windows;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;

namespace Allemex.Common.UIFrame.TabPanel.ComponentFactory
{
    /// <summary>
    /// 抽象窗口抽象工厂类
    /// </summary>
    public abstract class AbstractWindowComponentFactory : IWindowComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="flowType">业务类型</param>
        public AbstractWindowComponentFactory(FlowType flowType)
        {
            this.FlowType = flowType;
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        public FlowType FlowType { get; private set; }

        /// <summary>
        /// 获取页面
        /// </summary>
        protected abstract Window CreateWindow();

        /// <summary>
        /// 获取页面的viewModel
        /// </summary>
        protected abstract IViewViewModel CreateViewModel();

        /// <summary>
        /// 建造窗口
        /// </summary>
        /// <returns>窗口</returns>
        public Window BuildWindow()
        {
            // The window is created before the view model. CreateWindow must return non-null,
            // since DataContext is set on it below.
            Window page = this.CreateWindow();
            IViewViewModel viewModel = this.CreateViewModel();
            var viewDef = viewModel as IPageDefinition;
            if(viewDef!=null)
            {
                // Only view models that implement IPageDefinition receive the factory's FlowType;
                // others are bound without it.
                viewDef.FlowType = this.FlowType;
            }
            page.DataContext = viewModel;
            return page;
        }
    }
}
