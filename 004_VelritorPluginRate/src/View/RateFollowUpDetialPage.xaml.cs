using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.TabPanel;


namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// Interaction logic for RateFollowUpDetialPage.xaml
    /// </summary>
    public partial class RateFollowUpDetialPage : BasePage
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public RateFollowUpDetialPage()
        {
            // InitializeComponent loads the XAML and creates its named elements, so it must run
            // before anything uses them.
            InitializeComponent();
        }
    }
}
