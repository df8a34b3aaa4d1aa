/*
 * Window code-behind with no logic: the constructor only builds the elements declared in its
 * paired XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SwapMarketPriceInquiryDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SwapMarketPriceInquiryDetailWindow : BaseWindow
    {
        public SwapMarketPriceInquiryDetailWindow()
        {
            InitializeComponent();
        }
    }
}
