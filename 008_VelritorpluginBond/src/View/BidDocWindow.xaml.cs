/*
 * Code-behind for a window that builds its XAML layout, moves with the mouse when pressed, and
 * closes from a button; it keeps no state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Velritor.Plugin.Bond.ViewMode;
using Allemex.Common.UIFrame.View;
using System.Windows.Input;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// BidDocWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BidDocWindow : BaseWindow
    {
        public BidDocWindow()
        {
            InitializeComponent();
        }

        #region //事件
        //窗口拖动
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the window with the mouse until the button is released, and only then
            // does the handler return.
            DragMove();
        }
        //窗口关闭
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion  
    }
}
