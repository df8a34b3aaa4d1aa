/*
 * Code-behind for a BaseWindow whose constructor only loads its XAML markup via
 * InitializeComponent.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// ImportFileWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ImportFileWindow : BaseWindow
    {
        public ImportFileWindow()
        {
            InitializeComponent();
        }
    }
}
