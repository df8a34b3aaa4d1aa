/*
 * Window derived from BaseWindow whose constructor only loads its XAML content via
 * InitializeComponent.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SaveTemplateWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SaveTemplateWindow : BaseWindow
    {
        public SaveTemplateWindow()
        {
            InitializeComponent();
        }
    }
}
