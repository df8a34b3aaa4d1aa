/*
 * Plain WPF window, not the framework's BaseWindow, that can be dragged by pressing the left mouse
 * button anywhere on it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Cache.Model;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// IndenpendentOrderWindow.xaml 的交互逻辑
    /// </summary>
    public partial class IndenpendentOrderWindow : Window
    {
        public IndenpendentOrderWindow()
        {
            InitializeComponent();
            this.Loaded += IndenpendentOrderWindow_Loaded;
        }

        private void IndenpendentOrderWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.MouseDown += IndenpendentOrderWindow_MouseDown;
        }

        private void IndenpendentOrderWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws when the left button is not down, so only left-button presses start
            // a drag and other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

    }
}
