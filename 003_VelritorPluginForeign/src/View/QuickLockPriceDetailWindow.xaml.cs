/*
 * Code-behind for a BaseWindow whose constructor only calls InitializeComponent to create its XAML
 * elements.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// QuickLockPriceDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class QuickLockPriceDetailWindow : BaseWindow
    {
        public QuickLockPriceDetailWindow()
        {
            InitializeComponent();
        }
    }
}
