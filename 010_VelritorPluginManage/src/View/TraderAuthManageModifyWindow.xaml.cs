/*
 * Code-behind for TraderAuthManageModifyWindow, a BaseWindow whose constructor only loads its XAML
 * layout.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// TraderAuthManageModifyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TraderAuthManageModifyWindow : BaseWindow
    {
        public TraderAuthManageModifyWindow()
        {
            InitializeComponent();
        }
    }
}
