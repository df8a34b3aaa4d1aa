/*
 * UserControl code-behind; its constructor just calls InitializeComponent to create the XAML
 * content.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// ForeignOrderControl.xaml 的交互逻辑
    /// </summary>
    public partial class ForeignOrderControl : UserControl
    {
        public ForeignOrderControl()
        {
            InitializeComponent();
        }
    }
}
