/*
 * Code-behind for a WPF window that loads its XAML layout in its constructor and closes in
 * response to a button click handler.
 */
using Allemex.Common.UIFrame.View;
using System.Windows.Controls;
using System.Windows;
namespace Velritor.Plugin.Foreign.View

{
    /// <summary>
    /// PriceInquiryForwarWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PriceInquiryForwarWindow : BaseWindow
    {
        public PriceInquiryForwarWindow()
        {
            this.InitializeComponent();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Closes the object held in the window member, not this instance directly.
            window.Close();
        }
    }
}
