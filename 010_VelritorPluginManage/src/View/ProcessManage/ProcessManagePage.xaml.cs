/*
 * Page derived from BasePage whose code-behind only loads its XAML-declared content and adds no
 * event handlers, fields or other members.
 */
using System.Windows;
using System.Windows.Controls;


using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common;
using Allemex.Common.UIFrame;

using Velritor.Frame;
using Velritor.Frame.ViewModel;

using Velritor.Plugin.Manage.ViewModel.ProcessManage;


namespace Velritor.Plugin.Manage.View.ProcessManage
{
    /// <summary>
    /// ProcessManagePage.xaml 的交互逻辑
    /// </summary>
    public partial class ProcessManagePage : BasePage
    {
        public ProcessManagePage()
        {
            // This call builds the page's element tree, so named elements exist only after it
            // runs.
            InitializeComponent();
        }
    }
}
