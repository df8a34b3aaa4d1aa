/*
 * Window code-behind holding no logic; the constructor only builds the elements from its XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// TemplateDetailsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TemplateDetailsWindow : BaseWindow
    {
        public TemplateDetailsWindow()
        {
            InitializeComponent();
        }
    }
}
