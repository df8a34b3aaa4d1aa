/*
 * Window derived from BaseWindow whose code-behind contains nothing except the constructor that
 * loads its XAML-declared layout and controls.
 */
using System.Windows;
using System.Windows.Controls;


using Allemex.Common;
using Allemex.Common.UIFrame.View;

using Velritor.Frame;
using Velritor.Frame.ViewModel;

using Velritor.Plugin.Manage.ViewModel.PersonalCenter;

namespace Velritor.Plugin.Manage.View.PersonalCenterViews
{
    /// <summary>
    /// ModifyMobilePhoneWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ModifyMobilePhoneWindow : BaseWindow
    {
        public ModifyMobilePhoneWindow()
        {
            // This call builds the XAML tree and must run before the window is shown.
            InitializeComponent();
        }
    }
}
