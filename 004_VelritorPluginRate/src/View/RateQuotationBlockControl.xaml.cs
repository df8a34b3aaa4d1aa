/*
 * Code-behind for a UserControl. Its constructor only loads the XAML-defined content through
 * InitializeComponent, and it adds no fields or other logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// RateQuotationBlockControl.xaml 的交互逻辑
    /// </summary>
    public partial class RateQuotationBlockControl : UserControl
    {
        /// <summary>
        /// 构造器
        /// </summary>
        public RateQuotationBlockControl()
        {
            InitializeComponent();
        }
    }
}
