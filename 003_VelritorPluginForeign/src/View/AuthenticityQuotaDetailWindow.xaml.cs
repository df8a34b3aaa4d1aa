/*
 * Code-behind for this BaseWindow; its constructor does nothing but load the layout defined in
 * XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// AuthenticityQuotaDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AuthenticityQuotaDetailWindow : BaseWindow
    {
        public AuthenticityQuotaDetailWindow()
        {
            InitializeComponent();
        }
    }
}
