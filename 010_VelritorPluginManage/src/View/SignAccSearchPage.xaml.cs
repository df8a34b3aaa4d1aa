/*
 * Page derived from BasePage whose code-behind holds just a constructor that loads its
 * XAML-declared content.
 */
using System.Windows;
using System.Windows.Controls;


using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common;

using Velritor.Frame;
using Velritor.Frame.ViewModel;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// SignAccSearchPage.xaml 的交互逻辑
    /// </summary>
    public partial class SignAccSearchPage : BasePage
    {
        public SignAccSearchPage()
        {
            // This call creates the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
