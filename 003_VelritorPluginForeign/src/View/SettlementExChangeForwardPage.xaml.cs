/*
 * Page code-behind that loads its XAML and shows or hides an element named border according to the
 * vertical position of its scroll viewer.
 */
using GalaSoft.MvvmLight.Messaging;
using Allemex.Common.UIFrame.TabPanel;
using Velritor.Plugin.Foreign.ViewModel;
using Allemex.Common.UIFrame.View;
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SettlementExChangeForwardPage.xaml 的交互逻辑
    /// </summary>
    public partial class SettlementExChangeForwardPage : BasePage
    {
        public SettlementExChangeForwardPage()
        {
            InitializeComponent();
        }
        private void scrollviewer2_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            // Collapsed only when scrolled fully to the top (offset 0); any positive offset, such
            // as 12, makes it visible.
            border.Visibility= scrollViewer.VerticalOffset == 0 ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible; ;
        }
    }
}
