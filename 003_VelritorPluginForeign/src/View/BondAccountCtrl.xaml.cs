/*
 * UserControl code-behind; the constructor only calls InitializeComponent to load the control's
 * XAML markup.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// BondAccountCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class BondAccountCtrl : UserControl
    {
        public BondAccountCtrl()
        {
            InitializeComponent();
        }
    }
}
