/*
 * UserControl code-behind in the SmartTrade views; its constructor only calls InitializeComponent
 * to load the XAML layout.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View.SmartTrade
{
    /// <summary>
    /// ChartIntlgIvsCnsltAndPriceControl.xaml 的交互逻辑
    /// </summary>
    public partial class ChartIntlgIvsCnsltAndPriceControl : UserControl
    {
        public ChartIntlgIvsCnsltAndPriceControl()
        {
            InitializeComponent();
        }
    }
}
