/*
 * Window derived from BaseWindow; the constructor just calls InitializeComponent to build its XAML
 * content.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// PriceConfirmWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PriceConfirmWindow : BaseWindow
    {
        public PriceConfirmWindow()
        {
            InitializeComponent();
        }
    }
}
