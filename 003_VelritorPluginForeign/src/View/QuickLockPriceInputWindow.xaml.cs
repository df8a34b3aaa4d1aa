/*
 * Window derived from BaseWindow; the constructor performs only InitializeComponent, loading the
 * window's XAML layout.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// QuickLockPriceInputWindow.xaml 的交互逻辑
    /// </summary>
    public partial class QuickLockPriceInputWindow : BaseWindow
    {
        public QuickLockPriceInputWindow()
        {
            InitializeComponent();
        }
    }
}
