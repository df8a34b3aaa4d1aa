/*
  * 文件名称 ：MoneyIOPage.cs
  * 文件功能 ：银证转账 Page
  */

using System.Windows;
using System.Windows.Controls;
using Velritor.Plugin.Cmdty;
using Allemex.Common.Alert;
using Allemex.Common.Component;
using Allemex.Communication.Framework;
using Allemex.Communication.Msg;
using Allemex.Core.Util;
using Allemex.Communication.VO.P8.A0551C454;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0551C402;
using Allemex.Common.StaticData;
using Allemex.Common.StaticData.V2;
using Allemex.Common.Service;
using Allemex.Common.UIFrame.TabPanel.Helper;
using Allemex.Common.UIFrame.TabPanel;
using Velritor.Frame.CommonControl.DateRange;
using Velritor.Frame.CommonControl;
using Velritor.Common.TermTrade.Configs;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// MoneyIOPage.xaml的交互逻辑
    /// </summary>
    public partial class MoneyIOPage : BasePage
    {
        public MoneyIOPage()
        {
            InitializeComponent();
        }
    }
}
