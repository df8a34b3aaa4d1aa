/*
 * Window code-behind deriving from BaseWindow; the constructor only builds the elements declared
 * in the paired XAML.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 新增债券窗口
    /// </summary>
    public partial class RateHedgingCreateNewBondWindow : BaseWindow
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public RateHedgingCreateNewBondWindow()
        {
            InitializeComponent();
        }
    }
}
