/*
  * 文件名称 ：CheckControlQueryPage.cs
  * 文件功能 ：稽核信息 Page
  */

using System.Windows;
using System.Windows.Controls;
using Allemex.Common.Alert;
using Allemex.Common.Component;
using Allemex.Communication.Framework;
using Allemex.Communication.Msg;
using Allemex.Core.Util;
using Allemex.Communication.VO.P8.A0551C489;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0551C402;
using Allemex.Common.StaticData;
using Velritor.Common.TermTrade.Util;
using Allemex.Common.UIFrame.TabPanel.Helper;
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.TabPanel;
using Velritor.Frame;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// CheckControlQueryPage.xaml的交互逻辑
    /// </summary>
    public partial class CheckControlQueryPage : BasePage
    {
        public CheckControlQueryPage()
        {
            InitializeComponent();
        }
    }
}
