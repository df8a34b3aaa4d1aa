/*
 * UserControl whose constructor only calls InitializeComponent to build its content from the
 * matching XAML file.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SettlementMarketPriceControl.xaml 的交互逻辑
    /// </summary>
    public partial class SettlementMarketPriceControl : UserControl
    {
        public SettlementMarketPriceControl()
        {
            InitializeComponent();
        }
    }
}
