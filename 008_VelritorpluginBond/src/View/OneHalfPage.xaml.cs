/*
 * Code-behind for a tab page whose constructor only builds its XAML-defined content and adds
 * nothing else.
 */
using System.Windows;
using Velritor.Plugin.Bond.ViewMode;
using Allemex.Common.UIFrame.TabPanel;
using System.Windows.Controls;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// OneHalfPage.xaml 的交互逻辑
    /// </summary>
    public partial class OneHalfPage : BasePage
    {
        public OneHalfPage()
        {
            InitializeComponent();
        }
    }
}
