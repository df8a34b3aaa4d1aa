/*
 * Window code-behind whose constructor only loads the content declared in its XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// TemplateDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TemplateDetailWindow : BaseWindow
    {
        public TemplateDetailWindow()
        {
            InitializeComponent();
        }
    }
}
