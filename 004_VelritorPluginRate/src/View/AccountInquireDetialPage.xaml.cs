/*
 * Code-behind for a page whose constructor only builds its XAML-declared content.
 */
using System.Windows;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 账户信息查询详情
    /// </summary>
    public partial class AccountInquireDetialPage
    {
        public AccountInquireDetialPage()
        {
            InitializeComponent();
        }
    }
}
