/*
 * Window code-behind whose constructor only builds the elements declared in the paired XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// TemplateSaveWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TemplateSaveWindow : BaseWindow
    {
        public TemplateSaveWindow()
        {
            InitializeComponent();
        }
    }
}
