/*
 * UserControl whose constructor only loads its markup from the matching XAML file via
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// ForeignMarketPriceControl.xaml 的交互逻辑
    /// </summary>
    public partial class ForeignMarketPriceControl : UserControl
    {
        public ForeignMarketPriceControl()
        {
            InitializeComponent();
        }
    }
}
