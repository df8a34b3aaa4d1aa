/*
 * UserControl whose constructor performs only InitializeComponent, loading the elements declared
 * in its XAML.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// FwdForeignDeliveryControl.xaml 的交互逻辑
    /// </summary>
    public partial class FwdForeignDeliveryControl : UserControl
    {
        public FwdForeignDeliveryControl()
        {
            InitializeComponent();
        }
    }
}
