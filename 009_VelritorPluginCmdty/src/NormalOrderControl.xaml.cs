/*
 * User control that removes itself when its close button is clicked. ParentPanel is a settable
 * UCtrlCoverPanel reference, and the constructor only loads the XAML content.
 */
using Velritor.Frame;
using Velritor.Plugin.Cmdty.Model;
using Allemex.Common;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 输入控件
    /// </summary>
    public partial class NormalOrderControl : System.Windows.Controls.UserControl
    {
        //绑定页
        public UCtrlCoverPanel ParentPanel { get; set; }

        public NormalOrderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化视图模型
        /// </summary>
        private void InitViewModel()
        {
        }

        /// <summary>
        /// 点击关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseClick(object sender, RoutedEventArgs e)
        {
            // Passes this control itself, so CommonOperator.RemoveCtrol acts on this very instance
            // rather than on ParentPanel.
            CommonOperator.RemoveCtrol(this);
        }
    }
}
