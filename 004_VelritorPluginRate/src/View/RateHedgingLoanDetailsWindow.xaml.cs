/*
 * Window code-behind deriving from BaseWindow, with no logic beyond building the elements declared
 * in its XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 贷款详情窗口
    /// </summary>
    public partial class RateHedgingLoanDetailsWindow : BaseWindow
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public RateHedgingLoanDetailsWindow()
        {
            InitializeComponent();
        }
    }
}
