using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;

namespace Allemex.Common.UIFrame.TabPanel
{
    /// <summary>
    /// Panel页的可视化ViewModel(基类)。
    /// </summary>
    public class BasePanelItemViewModel : BaseViewModel, IPanelItemViewModel
    {

        /// <summary>
        /// 控件
        /// </summary>
        public UserControl Page { get; set; }

        /// <summary>
        /// TabItem
        /// </summary>
        public TabItem Parent
        {
            // Set by AbstractPanelItemComponentFactory after it builds the PanelItem; null until
            // then.
            get;
            set;
        }

        /// <summary>
        /// 选择的参数是否已经加载（是有效的）
        /// </summary>
        public bool IsItemParamLoaded
        {
            // Set to true by PanelItem.SetVMParam just before SetItemParam is called.
            get;
            set;
        }

        /// <summary>
        /// 可见时要处理的动作
        /// </summary>
        public virtual void VisibleAction()
        {
        }

        /// <summary>
        /// 不可见时要处理的动作
        /// </summary>
        public virtual void HiddenAction()
        {
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="parameter">传入的参数</param>
        public virtual void SetItemParam(object parameter)
        {
        }

        /// <summary>
        /// 主窗口
        /// </summary>
        public Window MainWindow
        {
            // Read each time it is accessed, so it follows any change of
            // Application.Current.MainWindow.
            get { return Application.Current.MainWindow; }
        }
    }
}
