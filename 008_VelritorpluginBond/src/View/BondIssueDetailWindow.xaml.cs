/*
 * Code-behind for a BaseWindow whose constructor only loads the window's XAML layout through
 * InitializeComponent.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// BondIssueDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BondIssueDetailWindow : BaseWindow
    {
        public BondIssueDetailWindow()
        {
            InitializeComponent();
        }
    }
}
