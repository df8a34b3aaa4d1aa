/*
 * Code-behind for a position limit window on BaseWindow; construction only loads the XAML layout.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// PositionLimitWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PositionLimitWindow : BaseWindow
    {
        public PositionLimitWindow()
        {
            InitializeComponent();
        }
    }
}
