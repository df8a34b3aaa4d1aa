/*
 * UserControl whose constructor only calls InitializeComponent to load the control's XAML markup
 * and named elements.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// FwdForeignMktLockPriceControl.xaml 的交互逻辑
    /// </summary>
    public partial class FwdForeignMktLockPriceControl : UserControl
    {
        public FwdForeignMktLockPriceControl()
        {
            InitializeComponent();
        }
    }
}
