/*
 * Window derived from BaseWindow whose code-behind only loads its XAML and defines no other
 * members or handlers.
 */
using System.Windows;
using System.Windows.Controls;


using Allemex.Common.UIFrame.View;
using Allemex.Common;

using Velritor.Frame;
using Velritor.Frame.ViewModel;

using Velritor.Plugin.Manage.ViewModel.PersonalCenter;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// PersonalCenterWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PersonalCenterWindow : BaseWindow
    {
        public PersonalCenterWindow()
        {
            // This call builds the window's content from the XAML markup.
            InitializeComponent();
        }
    }
}
