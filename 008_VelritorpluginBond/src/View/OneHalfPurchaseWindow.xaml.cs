/*
 * Code-behind for a window that builds its XAML layout and has a single click handler, wired in
 * XAML, that closes the window.
 */
using System.Windows;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// OneHalfPurchaseWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OneHalfPurchaseWindow : BaseWindow
    {
        public OneHalfPurchaseWindow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
