/*
 * Code-behind for the full trading query page, a BasePage whose constructor only calls
 * InitializeComponent to build the layout declared in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Communication.Msg;
using GalaSoft.MvvmLight.Messaging;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// FullTradingQuery.xaml 的交互逻辑
    /// </summary>
    public partial class FullTradingQuery : BasePage
    {
        public FullTradingQuery()
        {
            InitializeComponent();
        }
    }
}
