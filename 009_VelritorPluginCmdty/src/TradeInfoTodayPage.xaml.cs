/*
 * Code-behind for a tab page derived from BasePage. Its constructor only loads the XAML through
 * InitializeComponent, with no other setup in this class.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common;
using Allemex.Common.UIFrame.TabPanel;
using System.Windows.Controls;
using Velritor.Plugin.Cmdty.Model;
using Velritor.Frame;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 交易行情页面
    /// </summary>
    public partial class TradeInfoTodayPage : Allemex.Common.UIFrame.TabPanel.BasePage
    {

        public TradeInfoTodayPage()
        {
            InitializeComponent();
        }
    }
}
