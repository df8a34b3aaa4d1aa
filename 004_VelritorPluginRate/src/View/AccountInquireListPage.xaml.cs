/*
 * Code-behind for a page whose constructor only builds its XAML-declared content.
 */
using System.Windows;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 账户信息查询列表
    /// </summary>
    public partial class AccountInquireListPage
    {
        public AccountInquireListPage()
        {
            InitializeComponent();
        }

       
    }
}
