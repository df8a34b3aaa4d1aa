/*
 * UserControl whose constructor only calls InitializeComponent, building its content from the
 * matching XAML markup file.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// FwdSettlementMktLockPriceControl.xaml 的交互逻辑
    /// </summary>
    public partial class FwdSettlementMktLockPriceControl : UserControl
    {
        public FwdSettlementMktLockPriceControl()
        {
            InitializeComponent();
        }
    }
}
