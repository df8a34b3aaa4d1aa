/*
 * Popup message window that re-anchors itself vertically whenever its height changes, keeping its
 * bottom edge 32 units above the bottom of the work area. It can also be dragged with the left
 * mouse button.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Allemex.Common.UIFrame.View;

namespace Velritor.Frame.View
{
	/// <summary>
	/// MsgPopupWindow.xaml 的交互逻辑
	/// </summary>
	public partial class MsgPopupWindow : BaseWindow
	{
        public MsgPopupWindow()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(MsgPopupWindow_Loaded);
            this.Unloaded += new RoutedEventHandler(MsgPopupWindow_Unloaded);
        }

        void MsgPopupWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // SizeChanged is hooked only after Loaded and unhooked on Unloaded, so size changes
            // before loading do not move the window.
            this.SizeChanged += new SizeChangedEventHandler(MsgPopupWindow_SizeChanged);
        }
        void MsgPopupWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            this.SizeChanged -= new SizeChangedEventHandler(MsgPopupWindow_SizeChanged);
        }


        void MsgPopupWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Size size = e.NewSize;
            if (e.HeightChanged)
            {//竖直方向
                // Example: a work area height of 1040 and a popup height of 200 give Top = 1040 -
                // 200 - 32 = 808. Width-only changes leave the position unchanged.
                double top = SystemParameters.WorkArea.Height - size.Height - 32;
                this.Top = top;
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove can throw when the button is already released, and that exception is
                // swallowed.
                DragMove();
            }
            catch (Exception ex)
            { }
        }
	}
}
