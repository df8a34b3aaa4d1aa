/*
 * Code-behind for the trader management page, a BasePage whose constructor only loads the content
 * defined in XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Management.View
{
    /// <summary>
    ///  TraderManagementPage.xaml 的交互逻辑
    /// </summary>
    public partial class TraderManagementPage : BasePage
    {
        public TraderManagementPage()
        {
            InitializeComponent();
        }
    }
}
