/*
 * UserControl code-behind; the constructor does nothing except load the XAML-defined elements via
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SettlementOrderControl.xaml 的交互逻辑
    /// </summary>
    public partial class SettlementOrderControl : UserControl
    {
        public SettlementOrderControl()
        {
            InitializeComponent();
        }
    }
}
