/*
 * Window derived from BaseWindow; the constructor only calls InitializeComponent, creating the
 * elements declared in its XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SettlementExchangeConfrimWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SettlementExchangeConfrimWindow : BaseWindow
    {
        public SettlementExchangeConfrimWindow()
        {
            InitializeComponent();
        }
    }
}
