/*
 * Window code-behind that loads its XAML and closes the element named window when a button wired
 * to Button_Click is pressed.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// MarketPriceInquiryDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MarketPriceInquiryDetailWindow 
    {
        public MarketPriceInquiryDetailWindow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.window.Close();
        }
    }
}
