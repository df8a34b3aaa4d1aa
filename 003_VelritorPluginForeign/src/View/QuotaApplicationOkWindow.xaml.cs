/*
 * Code-behind for a BaseWindow; the constructor just builds the window from its matching XAML
 * file.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// QuotaApplicationOkWindow.xaml 的交互逻辑
    /// </summary>
    public partial class QuotaApplicationOkWindow : BaseWindow
    {
        public QuotaApplicationOkWindow()
        {
            InitializeComponent();
        }
    }
}
