/*
 * User control whose code-behind only calls InitializeComponent, so everything it shows is
 * declared in XAML.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SettlementExchangeOrderControl.xaml 的交互逻辑
    /// </summary>
    public partial class SettlementExchangeOrderControl : UserControl
    {
        public SettlementExchangeOrderControl()
        {
            InitializeComponent();
        }
    }
}
