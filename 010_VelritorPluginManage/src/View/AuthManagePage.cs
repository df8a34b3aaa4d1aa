/*
 * Code-behind for the permission management page, a BasePage whose constructor only loads the XAML
 * layout and adds no logic of its own.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.TabPanel;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// 权限管理模块界面
    /// </summary>
    public partial class AuthManagePage : BasePage
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AuthManagePage()
        {
            InitializeComponent();
        }
    }
}
