using System.Windows.Controls;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 利率互换交易条款（DataContext 为 RateTradeDetailNewViewModel）
    /// </summary>
    public partial class RateTradeDetailControl : UserControl
    {
        /// <summary>
        /// 构造器
        /// </summary>
        public RateTradeDetailControl()
        {
            InitializeComponent();
        }
    }
}
