/*
 * Window derived from BaseWindow whose code-behind is limited to a constructor that loads the
 * XAML-declared content and nothing else.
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
    /// ModifyPasswordWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ModifyPasswordWindow : BaseWindow
    {
        public ModifyPasswordWindow()
        {
            // Until this call runs, elements declared in the XAML are not created.
            InitializeComponent();
        }
    }
}
