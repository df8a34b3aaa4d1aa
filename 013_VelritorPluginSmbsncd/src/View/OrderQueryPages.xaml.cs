/*
 * Page code-behind deriving from BasePage; its constructor just loads the layout defined in the
 * paired XAML.
 */
using System.Windows;
using Allemex.Common.UIFrame.TabPanel;


namespace Velritor.plugin.Smbsncd.View
{
    /// <summary>
    ///     OrderQueryPages.xaml 的交互逻辑
    /// </summary>
    public partial class OrderQueryPages : BasePage
    {
        public OrderQueryPages()
        {
            InitializeComponent();
        }
    }
}
