/*
 * Code-behind for a BaseWindow; its constructor only creates the window's elements from the XAML
 * file.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// PriceInquiryDeliverWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PriceInquiryDeliverWindow : BaseWindow
    {
        public PriceInquiryDeliverWindow()
        {
            InitializeComponent();
        }
    }
}
