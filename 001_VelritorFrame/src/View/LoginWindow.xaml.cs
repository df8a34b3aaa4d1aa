using System.Windows;
using System.Windows.Input;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.Protocols;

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
            // Unlike the popup, this call is not guarded, so an exception from DragMove here is
            // not caught.
            this.DragMove();
        }
    }
}
