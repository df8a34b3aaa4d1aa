/*
 * Window code-behind with no behaviour of its own beyond building its XAML-declared elements.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// TradingTemplateWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TradingTemplateWindow : BaseWindow
    {
        public TradingTemplateWindow()
        {
            InitializeComponent();
        }
    }
}
