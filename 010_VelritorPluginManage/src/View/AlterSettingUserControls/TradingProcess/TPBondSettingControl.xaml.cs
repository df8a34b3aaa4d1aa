/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Manage.View.AlterSettingUserControls.TradingProcess
{
    /// <summary>
    /// TPBondSettingControl.xaml 的交互逻辑
    /// </summary>
    public partial class TPBondSettingControl : UserControl
    {
        public TPBondSettingControl()
        {
            InitializeComponent();
        }
    }
}
