using System;
using System.Windows.Controls;

namespace Allemex.Common.UIFrame.TabPanel
{
    /// <summary>
    /// Contract for the view model of a panel tab. VisibleAction and HiddenAction follow the tab
    /// being shown and hidden.
    /// </summary>
    public interface IPanelItemViewModel
    {
        /// <summary>
        /// The hosting TabItem, assigned by the panel.
        /// </summary>
        TabItem Parent { set; get; }

        /// <summary>
        /// 视图页面
        /// </summary>
        UserControl Page { get; set; }

        /// <summary>
        /// Read-only: the main window owning this panel.
        /// </summary>
        System.Windows.Window MainWindow { get; }

        /// <summary>
        /// 当视图展现事件
        /// </summary>
        void VisibleAction();

        /// <summary>
        /// 当视图隐藏事件
        /// </summary>
        void HiddenAction();

        /// <summary>
        /// 设置页面参数
        /// </summary>
        /// <param name="parameter"></param>
        void SetItemParam(Object parameter);

        /// <summary>
        /// 页面参数是否已传入
        /// </summary>
        /// <returns></returns>
        bool IsItemParamLoaded { get; set; }
    }
}
