/*
 * Code-behind for a BaseWindow; its constructor does nothing but call InitializeComponent to build
 * the XAML-defined window.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SettlementExConfrimForwardWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SettlementExConfrimForwardWindow : BaseWindow
    {
        public SettlementExConfrimForwardWindow()
        {
            InitializeComponent();
        }
    }
}
