/*
 * Code-behind that only loads the control's XAML-declared content and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Manage.View.AlterSettingUserControls.TradingProcess
{
    /// <summary>
    /// TPCcyMarketSettingControl.xaml 的交互逻辑
    /// </summary>
    public partial class TPCcyMarketSettingControl : UserControl
    {
        public TPCcyMarketSettingControl()
        {
            // This call builds the element tree from the XAML; without it the control shows
            // nothing.
            InitializeComponent();
        }
    }
}
