/*
 * Page code-behind that only loads its XAML markup in the constructor.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// MarketPriceInquiryPage.xaml 的交互逻辑
    /// </summary>
    public partial class MarketPriceInquiryPage
    {
        public MarketPriceInquiryPage()
        {
            InitializeComponent();
        }
    }
}
