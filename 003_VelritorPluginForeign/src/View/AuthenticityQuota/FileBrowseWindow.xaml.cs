/*
 * Code-behind for a window based on BaseWindow; its constructor only loads the XAML-defined
 * content.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View.AuthenticityQuota
{
    /// <summary>
    /// FileBrowseWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FileBrowseWindow : BaseWindow
    {
        public FileBrowseWindow()
        {
            InitializeComponent();
        }
    }
}
