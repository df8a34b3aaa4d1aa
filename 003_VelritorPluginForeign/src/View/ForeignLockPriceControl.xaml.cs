/*
 * UserControl code-behind whose constructor only calls InitializeComponent to load the
 * XAML-defined layout.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// ForeignLockPriceControl.xaml 的交互逻辑
    /// </summary>
    public partial class ForeignLockPriceControl : UserControl
    {
        public ForeignLockPriceControl()
        {
            InitializeComponent();
        }
    }
}
