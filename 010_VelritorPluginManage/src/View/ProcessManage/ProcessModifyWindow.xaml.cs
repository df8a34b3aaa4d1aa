/*
 * Code-behind for the ProcessModifyWindow dialog on BaseWindow; its constructor only loads the
 * XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.View.ProcessManage
{
    /// <summary>
    /// ProcessModifyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ProcessModifyWindow : BaseWindow
    {
        public ProcessModifyWindow()
        {
            InitializeComponent();
        }
    }
}
