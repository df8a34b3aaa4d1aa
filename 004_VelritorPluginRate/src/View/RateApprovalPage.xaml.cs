/*
 * Code-behind for a page whose constructor only builds its XAML-declared content.
 */
using System.Windows;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 利率申请页面
    /// </summary>
    public partial class RateApprovalPage
    {
        public RateApprovalPage()
        {
            InitializeComponent();
        }
    }
}
