/*
 * Code-behind for a BaseWindow; the constructor only calls InitializeComponent to load the
 * matching XAML markup.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// QuickLockPriceAddWindow.xaml 的交互逻辑
    /// </summary>
    public partial class QuickLockPriceAddWindow : BaseWindow
    {
        public QuickLockPriceAddWindow()
        {
            InitializeComponent();
        }
    }
}
