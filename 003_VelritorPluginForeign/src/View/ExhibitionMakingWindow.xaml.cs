/*
 * Code-behind for a BaseWindow-derived window that loads its markup and has one click handler for
 * closing.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Core.Global;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// ExhibitionMakingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ExhibitionMakingWindow : BaseWindow
    {
        public ExhibitionMakingWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The close goes through the member named window, not through this instance.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            window.Close();
        }
    }
}
