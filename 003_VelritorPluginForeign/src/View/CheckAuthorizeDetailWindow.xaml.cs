/*
 * Code-behind for a BaseWindow whose constructor just calls InitializeComponent to load its XAML
 * layout.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// CheckAuthorizeDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CheckAuthorizeDetailWindow : BaseWindow
    {
        public CheckAuthorizeDetailWindow()
        {
            InitializeComponent();
        }
    }
}
