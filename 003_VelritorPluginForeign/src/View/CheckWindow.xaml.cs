/*
 * Window derived from BaseWindow; its constructor only builds the XAML content.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// CheckWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CheckWindow : BaseWindow
    {
        public CheckWindow()
        {
            InitializeComponent();
        }
    }
}
