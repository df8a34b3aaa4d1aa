/*
 * Code-behind for a delivery confirmation window based on BaseWindow; the constructor only loads
 * the XAML-defined content.
 */
using System.Windows;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View.SpotExchangeTrading
{
    /// <summary>
	/// Interaction logic for SpotDeliveryConfirmWindow.xaml
	/// </summary>
    public partial class SpotDeliveryConfirmWindow : BaseWindow
    {
        public SpotDeliveryConfirmWindow()
        {
            InitializeComponent();
        }
        
    }
}
