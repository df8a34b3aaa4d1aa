/*
 * Code-behind for a BaseWindow; the constructor performs only InitializeComponent, loading the
 * layout declared in XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// CTransactionInfoDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CTransactionInfoDetailWindow : BaseWindow
    {
        public CTransactionInfoDetailWindow()
        {
            InitializeComponent();
        }
    }
}
