/*
 * Window derived from BaseWindow; the constructor only calls InitializeComponent to build its XAML
 * content.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// AuthorizeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AuthorizeWindow : BaseWindow
    {
        public AuthorizeWindow()
        {
            InitializeComponent();
        }
    }
}
