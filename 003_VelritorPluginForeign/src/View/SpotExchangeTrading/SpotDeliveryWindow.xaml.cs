/*
 * Code-behind for a delivery window based on BaseWindow; the constructor only loads its XAML
 * content.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View.SpotExchangeTrading
{
    /// <summary>
    /// SpotDeliveryWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SpotDeliveryWindow : BaseWindow
    {
        public SpotDeliveryWindow()
        {
            InitializeComponent();
        }
    }
}
