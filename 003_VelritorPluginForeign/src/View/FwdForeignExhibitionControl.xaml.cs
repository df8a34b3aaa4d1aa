/*
 * UserControl code-behind; the constructor just loads the layout defined in the matching XAML
 * file.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// FwdForeignExhibitionControl.xaml 的交互逻辑
    /// </summary>
    public partial class FwdForeignExhibitionControl : UserControl
    {
        public FwdForeignExhibitionControl()
        {
            InitializeComponent();
        }
    }
}
