using Velritor.Plugin.Info.ViewModel;
using Velritor.Plugin.Info.Bll.Impl;
using System.Windows;
using Allemex.Common.UIFrame.View;
using System.Windows.Controls;
using Allemex.Common.UITools.VirtualScreen;
using Allemex.Core.Security;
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
