/*
 * Code-behind for a BaseWindow; the constructor only calls InitializeComponent to build the window
 * from its XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// ForwardSwapDeliveyConfirmWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ForwardSwapDeliveyConfirmWindow : BaseWindow
    {
        public ForwardSwapDeliveyConfirmWindow()
        {
            InitializeComponent();
        }
    }
}
