/*
 * Code-behind for the SignForeignAccountWindow dialog on BaseWindow; construction just loads its
 * XAML layout.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// SignForeignAccountWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SignForeignAccountWindow : BaseWindow
    {
        public SignForeignAccountWindow()
        {
            InitializeComponent();
        }
    }
}
