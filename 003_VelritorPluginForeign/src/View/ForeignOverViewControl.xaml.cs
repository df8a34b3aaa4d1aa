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
            // A ScrollViewer marks wheel events handled, so the wheel is re-raised as a fresh
            // MouseWheel event from this viewer to let it bubble on to the outer scroller.
            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eventArg.RoutedEvent = MouseWheelEvent;
            eventArg.Source = sender;
           (sender as ScrollViewer).RaiseEvent(eventArg);
        }
    }
}
