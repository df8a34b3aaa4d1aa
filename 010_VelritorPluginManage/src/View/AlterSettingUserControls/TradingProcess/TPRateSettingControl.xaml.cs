/*
 * Code-behind for a user control that does nothing beyond loading its XAML-declared content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Manage.View.AlterSettingUserControls.TradingProcess
{
    /// <summary>
    /// TPRateSettingControl.xaml 的交互逻辑
    /// </summary>
    public partial class TPRateSettingControl : UserControl
    {
        public TPRateSettingControl()
        {
            // This call loads the markup-defined children; named elements stay null until it runs.
            InitializeComponent();
        }
    }
}
