/*
 * Code-behind for the research report list page: it only loads the XAML, and the rest of its
 * behaviour comes from BasePage and bindings.
 */
using Velritor.Plugin.Info.ViewModel;
using System.Windows;
using Allemex.Common.UIFrame.View;
using System.Windows.Controls;
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Info.View
{
    /// <summary>
    /// ResearchReportPage.xaml 的交互逻辑
    /// </summary>
    public partial class ResearchReportPage : BasePage
    {
        public ResearchReportPage()
        {
            InitializeComponent();
        }
    }
}
