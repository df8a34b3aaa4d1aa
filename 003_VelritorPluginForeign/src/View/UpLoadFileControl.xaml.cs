/*
 * User control code-behind whose constructor only builds the elements declared in its XAML markup.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// UpLoadFileControl.xaml 的交互逻辑
    /// </summary>
    public partial class UpLoadFileControl : UserControl
    {
        public UpLoadFileControl()
        {
            InitializeComponent();
        }
    }
}
