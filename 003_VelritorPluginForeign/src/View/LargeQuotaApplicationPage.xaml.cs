/*
 * Page code-behind that adds nothing beyond loading its XAML markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// LargeQuotaApplicationPage.xaml 的交互逻辑
    /// </summary>
    public partial class LargeQuotaApplicationPage
    {
        public LargeQuotaApplicationPage()
        {
            InitializeComponent();
        }
    }
}
