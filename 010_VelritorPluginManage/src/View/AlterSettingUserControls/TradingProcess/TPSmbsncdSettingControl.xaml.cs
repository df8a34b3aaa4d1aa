/*
 * Code-behind holding only a constructor that loads the control's XAML-declared content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Manage.View.AlterSettingUserControls.TradingProcess
{
    /// <summary>
    /// TPSmbsncdSettingControl.xaml 的交互逻辑
    /// </summary>
    public partial class TPSmbsncdSettingControl : UserControl
    {
        public TPSmbsncdSettingControl()
        {
            // This call builds the XAML tree, so it must stay inside the constructor.
            InitializeComponent();
        }
    }
}
