/*
 * UserControl code-behind; its constructor just loads the XAML-defined elements by calling
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// FwdSettlementOrderControl.xaml 的交互逻辑
    /// </summary>
    public partial class FwdSettlementOrderControl : UserControl
    {
        public FwdSettlementOrderControl()
        {
            InitializeComponent();
        }
    }
}
