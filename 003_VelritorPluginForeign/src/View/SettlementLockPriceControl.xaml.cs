/*
 * UserControl code-behind whose constructor just loads the control's layout from XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SettlementLockPriceControl.xaml 的交互逻辑
    /// </summary>
    public partial class SettlementLockPriceControl : UserControl
    {
        public SettlementLockPriceControl()
        {
            InitializeComponent();
        }
    }
}
