/*
 * Settings window code-behind that only calls InitializeComponent and defines no handlers, fields
 * or properties of its own.
 */
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.View;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.View
{
    /// <summary>
    /// SystemSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SystemSettingWindow : BaseWindow
    {
        public SystemSettingWindow()
        {
            InitializeComponent();
        }
    }
}
