/*
 * Code-behind for a page derived from BasePage. All its behaviour lives in the XAML, and the
 * constructor does nothing beyond loading that markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 债券对冲查询交易页面
    /// </summary>
    public partial class RateHedgingQueryInterbankPage : BasePage
    {
        #region 构造方法

        /// <summary>
        /// 债券对冲查询交易构造方法
        /// </summary>
        public RateHedgingQueryInterbankPage()
        {
            InitializeComponent();
        }
        #endregion 构造方法
    }
}
