/*
 * Code-behind for a page derived from BasePage. Its constructor only loads the XAML-defined layout
 * through InitializeComponent, and the page holds no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 询价交易组件查询页面
    /// </summary>
    public partial class RateFollowUpItemsPage : BasePage
    {
        /// <summary>
        /// 询价交易跟单查询页面
        /// </summary>
        public RateFollowUpItemsPage()
        {
            InitializeComponent();
        }
    }
}
