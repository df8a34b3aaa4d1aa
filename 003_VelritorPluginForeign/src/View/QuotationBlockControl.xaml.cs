/*
 * User control code-behind with no logic beyond loading its XAML layout on construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// QuotationBlockControl.xaml 的交互逻辑
    /// </summary>
    public partial class QuotationBlockControl : UserControl
    {
        public QuotationBlockControl()
        {
            InitializeComponent();
        }
    }
}
