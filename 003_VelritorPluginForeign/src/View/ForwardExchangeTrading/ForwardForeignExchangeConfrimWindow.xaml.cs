/*
 * Code-behind for a confirmation window based on BaseWindow; the constructor only loads the
 * XAML-defined content.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View.ForwardExchangeTrading
{
    /// <summary>
    /// ForwardForeignExchangeConfrimWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ForwardForeignExchangeConfrimWindow : BaseWindow
    {
        public ForwardForeignExchangeConfrimWindow()
        {
            InitializeComponent();
        }
    }
}
