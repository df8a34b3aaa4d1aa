using System.Windows;
using System.Windows.Controls;


using Allemex.Common;
using Allemex.Common.UIFrame.View;


using Velritor.Frame;
using Velritor.Frame.ViewModel;

using Velritor.Plugin.Manage.ViewModel.PersonalCenter;

namespace Velritor.Plugin.Manage.View.PersonalCenterViews
{
    /// <summary>
    /// ModifyPasswordWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ModifyPasswordWindow : BaseWindow
    {
        /// <summary>
        /// Only InitializeComponent runs here; any password handling has to be wired in the XAML or
        /// by the opener.
        /// </summary>
        public ModifyPasswordWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PasswordBox不能绑定：把输入的密码写到Tag所指的VM属性
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox box = (PasswordBox)sender;
            DataContext?.GetType().GetProperty((string)box.Tag)?.SetValue(DataContext, box.Password);
        }
    }
}
