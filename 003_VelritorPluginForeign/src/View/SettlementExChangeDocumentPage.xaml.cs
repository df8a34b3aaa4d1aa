/*
 * Page code-behind that loads its XAML and shows or hides an element named border depending on how
 * far the page's scroll viewer has moved.
 */
using Velritor.Plugin.Foreign.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SettlementExChangeDocumentPage.xaml 的交互逻辑
    /// </summary>
    public partial class SettlementExChangeDocumentPage : BasePage
    {
        public SettlementExChangeDocumentPage()
        {
            InitializeComponent();
        }
        private void scrollviewer2_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            // The element is collapsed only at an offset of exactly 0, the very top; any offset
            // above zero, such as 0.5, makes it visible.
            border.Visibility = scrollViewer.VerticalOffset == 0 ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible; ;
        }
    }
}
