/*
 * UserControl code-behind; the constructor does nothing except load the control's XAML layout
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// FwdSettlementExhibitionControl.xaml 的交互逻辑
    /// </summary>
    public partial class FwdSettlementExhibitionControl : UserControl
    {
        public FwdSettlementExhibitionControl()
        {
            InitializeComponent();
        }
    }
}
