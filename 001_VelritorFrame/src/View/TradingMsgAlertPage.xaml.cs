/*
 * Page deriving from BasePage whose code-behind only loads its XAML and adds nothing beyond the
 * constructor.
 */
using System.Windows.Controls;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Frame.View
{
    /// <summary>
    /// Interaction logic for TradingMsgAlertPage.xaml
    /// </summary>
    public partial class TradingMsgAlertPage : BasePage
    {
        public TradingMsgAlertPage()
        {
            InitializeComponent();
        }
    }
}
