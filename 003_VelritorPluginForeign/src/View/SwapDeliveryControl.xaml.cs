/*
 * UserControl code-behind; the constructor just calls InitializeComponent to build the
 * XAML-defined content.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SwapDeliveryControl.xaml 的交互逻辑
    /// </summary>
    public partial class SwapDeliveryControl : UserControl
    {
        public SwapDeliveryControl()
        {
            InitializeComponent();
        }
    }
}
