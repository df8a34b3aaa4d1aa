/*
 * Code-behind for a window that builds its XAML layout and closes itself when the button wired to
 * Button_Click is clicked.
 */
using System.Windows;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// BidResultConfirmWin.xaml 的交互逻辑
    /// </summary>
    public partial class BidResultConfirmWin : BaseWindow
    {
        public BidResultConfirmWin()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
