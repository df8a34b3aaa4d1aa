/*
 * User control code-behind; its constructor only builds the elements declared in the paired XAML
 * markup.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SwapsMarketLockControl.xaml 的交互逻辑
    /// </summary>
    public partial class SwapsMarketLockControl : UserControl
    {
        public SwapsMarketLockControl()
        {
            InitializeComponent();
        }
    }
}
