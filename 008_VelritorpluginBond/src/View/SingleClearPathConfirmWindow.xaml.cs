/*
 * Code-behind for a confirmation window built on BaseWindow; the constructor only loads its XAML
 * layout.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// SingleClearPathConfirmWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SingleClearPathConfirmWindow : BaseWindow
    {
        public SingleClearPathConfirmWindow()
        {
            InitializeComponent();
        }
    }
}
