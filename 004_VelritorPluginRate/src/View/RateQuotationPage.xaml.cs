/*
 * Loads the page's XAML layout. Whenever the list resizes, it recomputes a page resource holding
 * one third of the list's width less 10.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// RateQuotationPage.xaml 的交互逻辑
    /// </summary>
    public partial class RateQuotationPage : BasePage
    {
        /// <summary>
        /// 构造器
        /// </summary>
        public RateQuotationPage()
        {
            InitializeComponent();
        }

        private void RateQuotationList_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // For example, a width of 310 stores (310 - 10) / 3 = 100.
            Resources["RateQuotationListWidth"] = (e.NewSize.Width - 10) / 3; // 10=3 x 2 + 4
        }
    }
}
