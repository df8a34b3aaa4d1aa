/*
 * Code-behind for the SignRateAccountWindow dialog on BaseWindow; construction just loads its XAML
 * layout.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// SignRateAccountWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SignRateAccountWindow : BaseWindow
    {
        public SignRateAccountWindow()
        {
            InitializeComponent();
        }
    }
}
