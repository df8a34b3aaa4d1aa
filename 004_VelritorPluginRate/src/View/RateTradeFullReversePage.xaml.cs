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
    /// 询价交易新交易指令界面
    /// </summary>
    public partial class RateTradeFullReversePage : BasePage
    {
        #region 构造方法

        /// <summary>
        /// 场后成交录入界面构造方法
        /// </summary>
        public RateTradeFullReversePage()
        {
            InitializeComponent();
        }

        #endregion 构造方法
    }
}
