/*
 * UserControl whose constructor only loads its layout from the matching XAML file via
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SwapExhibitionControl.xaml 的交互逻辑
    /// </summary>
    public partial class SwapExhibitionControl : UserControl
    {
        public SwapExhibitionControl()
        {
            InitializeComponent();
        }
    }
}
