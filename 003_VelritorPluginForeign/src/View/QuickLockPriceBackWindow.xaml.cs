/*
 * Window derived from BaseWindow; its constructor just builds the content declared in XAML through
 * InitializeComponent.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// QuickLockPriceBackWindow.xaml 的交互逻辑
    /// </summary>
    public partial class QuickLockPriceBackWindow : BaseWindow
    {
        public QuickLockPriceBackWindow()
        {
            InitializeComponent();
        }
    }
}
