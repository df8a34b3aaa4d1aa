/*
 * Code-behind for a BaseWindow; its constructor just builds the window from the matching XAML
 * file.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// COrderInfoDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class COrderInfoDetailWindow : BaseWindow
    {
        public COrderInfoDetailWindow()
        {
            InitializeComponent();
        }
    }
}
