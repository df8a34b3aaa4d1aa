/*
 * Window code-behind with no members besides a constructor that builds the elements declared in
 * its XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SwapTradingDocumentPriceConfirmWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SwapTradingDocumentPriceConfirmWindow : BaseWindow
    {
        public SwapTradingDocumentPriceConfirmWindow()
        {
            InitializeComponent();
        }
    }
}
