/*
 * Code-behind for the ProcessAddWindow dialog on BaseWindow; construction only loads its XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.View.ProcessManage
{
    /// <summary>
    /// ProcessAddWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ProcessAddWindow : BaseWindow
    {
        public ProcessAddWindow()
        {
            InitializeComponent();
        }
    }
}
