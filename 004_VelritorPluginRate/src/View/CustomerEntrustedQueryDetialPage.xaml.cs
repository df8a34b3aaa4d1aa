using System.Windows;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 客户委托查询详情
    /// </summary>
    public partial class CustomerEntrustedQueryDetialPage
    {
        /// <summary>
        /// InitializeComponent must run first; the export button and grid are null until then.
        /// </summary>
        public CustomerEntrustedQueryDetialPage()
        {
            InitializeComponent();
        }
    }
}
