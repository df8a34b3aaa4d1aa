/*
 * Page code-behind deriving from BasePage; the constructor only builds the elements declared in
 * the paired XAML.
 */
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 企业客户智能套保查询页面
    /// </summary>
    public partial class RateHedgingQueryEnterprisePage : BasePage
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public RateHedgingQueryEnterprisePage()
        {
            InitializeComponent();
        }
    }
}
