using System.Windows;
using Velritor.Frame.Utils;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.Protocols;

namespace Velritor.Frame.View
{
    /// <summary>
    /// VPNSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VPNSettingWindow : BaseWindow
    {
        /// <summary>
        /// Builds the window from its XAML, which names the window VPNSetting.
        /// </summary>
        public VPNSettingWindow()
        {
            InitializeComponent();
        }
    }
}
