/*
 * VPN settings window code-behind that copies every password edit, keystroke by keystroke, into
 * VPNSettingViewModel.VPNPassword.
 */
using System.Windows;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;

namespace Velritor.Frame.View
{
    /// <summary>
    /// VPNSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VPNSettingWindow : BaseWindow
    {
        public VPNSettingWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PasswordBox不能绑定：输入的密码写到VM
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ViewModel.VPNSettingViewModel vm = DataContext as ViewModel.VPNSettingViewModel;
            // When DataContext is missing or is another type, the edit is ignored and VPNPassword
            // is not written.
            if (vm != null)
            {
                vm.VPNPassword = ((System.Windows.Controls.PasswordBox)sender).Password;
            }
        }
    }
}
