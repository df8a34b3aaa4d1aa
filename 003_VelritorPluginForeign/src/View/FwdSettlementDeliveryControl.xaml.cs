/*
 * UserControl whose constructor just calls InitializeComponent to create the elements from its
 * XAML file.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// FwdSettlementDeliveryControl.xaml 的交互逻辑
    /// </summary>
    public partial class FwdSettlementDeliveryControl : UserControl
    {
        public FwdSettlementDeliveryControl()
        {
            InitializeComponent();
        }
    }
}
