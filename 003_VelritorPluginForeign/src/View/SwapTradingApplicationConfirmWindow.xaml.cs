/*
 * Window code-behind whose constructor does nothing beyond building the elements declared in the
 * matching XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SwapTradingApplicationConfirmWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SwapTradingApplicationConfirmWindow : BaseWindow
    {
        public SwapTradingApplicationConfirmWindow()
        {
            InitializeComponent();
        }
    }
}
