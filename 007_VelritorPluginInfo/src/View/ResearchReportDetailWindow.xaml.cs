/*
 * Code-behind for a detail window that shows a research report. The window closes from a button,
 * is dragged by holding the left mouse button on a grid, and changes the rich text box font size
 * one point per click between 13 and 19. This is the same font logic as ResearchReportDetailPage.
 */
using System.Windows;
using Allemex.Common.UIFrame.View;
using System.Windows.Controls;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Info.ViewModel;

namespace Velritor.Plugin.Info.View
{
    /// <summary>
    ///  ResearchReportDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ResearchReportDetailWindow : BaseWindow
    {
        public ResearchReportDetailWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the inherited Title with a plain forwarding property, so reads and writes through
        /// this type still reach the same window title.
        /// </summary>
        public new string Title
        {
            get { return base.Title; }
            set { base.Title = value; }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// WPF's DragMove needs the left button to be down, which holds inside this
        /// MouseLeftButtonDown handler. This lets the grid act as a title bar for moving the
        /// window.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void increaseFont_Click(object sender, RoutedEventArgs e)
        {
            double fontSize = richTextBox.FontSize;
            // Only sizes under 19 grow. For example, 18 becomes 19, and 19 stays 19.
            if (fontSize < 19)
            {
                fontSize += 1;
            }

            richTextBox.FontSize = fontSize;
        }

        private void decreaseFont_Click(object sender, RoutedEventArgs e)
        {
            double fontSize = richTextBox.FontSize;
            // Only sizes above 13 shrink. For example, 14 becomes 13, and 13 stays 13.
            if (fontSize > 13)
            {
                fontSize -= 1;
            }

            richTextBox.FontSize = fontSize;
        }
    }
}
