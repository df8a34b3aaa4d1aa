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
    /// 询价交易代办事宜查询(邮箱查询)
    /// </summary>
    public partial class RateTodoItemsPage : BasePage
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public RateTodoItemsPage()
        {
            InitializeComponent();
        }
    }
}
