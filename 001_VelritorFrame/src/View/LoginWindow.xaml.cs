/*
 * Login window code-behind that moves the window when it is dragged with the left button. It also
 * copies the PasswordBox text into a view-model property whose name is taken from the box's Tag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;

namespace Velritor.Frame.View
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// PasswordBox不能绑定：把输入的密码写到Tag所指的VM属性
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox box = (PasswordBox)sender;
            // The Tag must hold the property's name as a string. If DataContext is null or has no
            // property with that name, the password is silently dropped.
            DataContext?.GetType().GetProperty((string)box.Tag)?.SetValue(DataContext, box.Password);
        }
    }
}
