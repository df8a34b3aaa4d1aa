using System.Windows.Controls;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Frame.View
{
    /// <summary>
    /// Interaction logic for ChromeBrowserPage.xaml
    /// </summary>
    public partial class ChromeBrowserPage : BasePage
    {
        /// <summary>
        /// The XAML holds only an empty grid named grdBrowser, so any browser control must be
        /// added to it in code.
        /// </summary>
        public ChromeBrowserPage()
        {
            InitializeComponent();
        }
    }
}
