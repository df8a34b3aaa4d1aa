/*
 * Code-behind for a page that shows the element named border only while the scroll viewer has been
 * scrolled down, and hides it again when the view returns to the top.
 */
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// ForeignExChangeDocumentPage.xaml 的交互逻辑
    /// </summary>
    public partial class ForeignExChangeDocumentPage
    {
        public ForeignExChangeDocumentPage()
        {
            InitializeComponent();
        }

        private void scrollviewer2_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scr = sender as ScrollViewer;
            // An offset of exactly zero means the content sits at its top, so border is collapsed
            // and takes no layout space.
            if (scr.VerticalOffset == 0)
                border.Visibility = System.Windows.Visibility.Collapsed;
            else border.Visibility = System.Windows.Visibility.Visible;
        }
    }
}
