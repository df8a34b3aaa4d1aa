/*
 * Window code-behind without logic; construction just builds the visual tree declared in the
 * paired XAML file.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SwapTradingApplicationWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SwapTradingApplicationWindow : BaseWindow
    {
        public SwapTradingApplicationWindow()
        {
            InitializeComponent();
        }
    }
}
