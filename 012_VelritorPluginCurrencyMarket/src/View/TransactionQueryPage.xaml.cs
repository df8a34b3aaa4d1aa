/*
 * Code-behind for a WPF page defined in XAML; its constructor only builds that layout.
 */
using System.Windows;
using System.Windows.Controls;
using Velritor.Frame.Common;
using Velritor.Frame.CommonControl.DateRangePlus;

namespace Velritor.Plugin.CurrencyMarket.View
{
    /// <summary>
    /// TransactionQueryPage.xaml 的交互逻辑
    /// </summary>
    public partial class TransactionQueryPage : Allemex.Common.UIFrame.TabPanel.BasePage
    {

        public TransactionQueryPage()
        {
            // Loads the XAML layout; named controls cannot be used before this call.
            InitializeComponent();
        }
    }
}
