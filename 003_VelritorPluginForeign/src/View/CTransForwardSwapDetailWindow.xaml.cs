/*
 * Window derived from BaseWindow whose constructor only calls InitializeComponent to create its
 * XAML-defined elements.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// CTransForwardSwapDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CTransForwardSwapDetailWindow : BaseWindow
    {
        public CTransForwardSwapDetailWindow()
        {
            InitializeComponent();
        }
    }
}
