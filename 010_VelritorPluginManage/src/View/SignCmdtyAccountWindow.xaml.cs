/*
 * Code-behind for the SignCmdtyAccountWindow dialog on BaseWindow; construction just loads its
 * XAML layout.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// SignCmdtyAccountWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SignCmdtyAccountWindow : BaseWindow
    {
        public SignCmdtyAccountWindow()
        {
            InitializeComponent();
        }
    }
}
