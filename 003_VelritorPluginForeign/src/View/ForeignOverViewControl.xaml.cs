using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// ForeignOverViewControl.xaml 的交互逻辑
    /// </summary>
    public partial class ForeignOverViewControl : UserControl
    {
        public ForeignOverViewControl()
        {
            InitializeComponent();
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {

        }
        //传递外层给grd滚动
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The wheel is marked handled and re-raised as a fresh MouseWheel event on this viewer,
            // so the viewer scrolls once whatever element inside it is under the mouse.
            e.Handled = true;
            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eventArg.RoutedEvent = MouseWheelEvent;
            eventArg.Source = sender;
           (sender as ScrollViewer).RaiseEvent(eventArg);
        }
    }
}
