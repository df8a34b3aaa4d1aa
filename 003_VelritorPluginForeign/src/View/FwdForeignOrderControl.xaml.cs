/*
 * UserControl code-behind; its constructor only builds the XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// FwdForeignOrderControl.xaml 的交互逻辑
    /// </summary>
    public partial class FwdForeignOrderControl : UserControl
    {
        public FwdForeignOrderControl()
        {
            InitializeComponent();
        }
    }
}
