/*
 * Window code-behind; construction only builds the elements declared in the matching XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// TranCodeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TranCodeWindow : BaseWindow
    {
        public TranCodeWindow()
        {
            InitializeComponent();
        }
    }
}
