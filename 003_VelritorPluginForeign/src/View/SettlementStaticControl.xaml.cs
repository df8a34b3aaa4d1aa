/*
 * UserControl whose constructor only calls InitializeComponent to create the control's content
 * from its XAML markup.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SettlementStaticControl.xaml 的交互逻辑
    /// </summary>
    public partial class SettlementStaticControl : UserControl
    {
        public SettlementStaticControl()
        {
            InitializeComponent();
        }
    }
}
