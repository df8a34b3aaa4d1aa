/*
 * Page code-behind that loads its XAML, shows or hides an element named border by scroll position,
 * and writes the Tag of whichever radio button becomes checked into the UnitType of its
 * SwapTradingDocumentViewModel.
 */
using Velritor.Plugin.Foreign.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SwapTradingDocumentPage.xaml 的交互逻辑
    /// </summary>
    public partial class SwapTradingDocumentPage : BasePage
    {
        public SwapTradingDocumentPage()
        {
            InitializeComponent();
        }
        private void scrollviewer2_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            // Collapsed only at offset 0, the top; scrolling down any amount makes it visible.
            border.Visibility = scrollViewer.VerticalOffset == 0 ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible; ;
        }
        /// <summary>
        /// 定价类型切换：单选按钮的Tag即定价类型（01市价、06锁价）
        /// </summary>
        private void Radio_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // If the DataContext is not a SwapTradingDocumentViewModel, the check is ignored; a
            // Tag that is not a string sets UnitType to null.
            var viewModel = DataContext as SwapTradingDocumentViewModel;
            if (viewModel != null)
                viewModel.UnitType = (sender as RadioButton).Tag as string;
        }
    }
}
