/*
 * Code-behind for the research report detail page: it loads the XAML and handles two buttons that
 * move the rich text box's font size one point at a time. Repeated clicks stop at a ceiling of 19
 * and a floor of 13.
 */
using System.Windows;
using Allemex.Common.UIFrame.View;
using System.Windows.Controls;
using Velritor.Frame.CommonControl;

using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Info.View
{
    /// <summary>
    ///  ResearchReportDetailPage.xaml 的交互逻辑
    /// </summary>
    public partial class ResearchReportDetailPage : BasePage
    {
        public ResearchReportDetailPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A size below 19 grows by one point, so 18 becomes 19, and a further click leaves 19
        /// unchanged.
        /// </summary>
        private void increaseFont_Click(object sender, RoutedEventArgs e)
        {
            double fontSize = richTextBox.FontSize;
            if (fontSize < 19)
            {
                fontSize += 1;
            }

            richTextBox.FontSize = fontSize;
        }

        /// <summary>
        /// Mirrors increaseFont_Click with a floor. For example, 14 becomes 13, and 13 stays 13. A
        /// size already below 13 is written back as it is.
        /// </summary>
        private void decreaseFont_Click(object sender, RoutedEventArgs e)
        {
            double fontSize = richTextBox.FontSize;
            if (fontSize > 13)
            {
                fontSize -= 1;
            }

            richTextBox.FontSize = fontSize;
        }

    }
}
