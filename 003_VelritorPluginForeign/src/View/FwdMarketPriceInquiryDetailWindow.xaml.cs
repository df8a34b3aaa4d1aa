/*
 * Window derived from BaseWindow; its constructor only calls InitializeComponent to load the
 * layout declared in XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// FwdMarketPriceInquiryDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FwdMarketPriceInquiryDetailWindow : BaseWindow
    {
        public FwdMarketPriceInquiryDetailWindow()
        {
            InitializeComponent();
        }
    }
}
