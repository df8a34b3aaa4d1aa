/*
  * 文件名称 ：MoneyIOPage.cs
  * 文件功能 ：银证转账 Page
  */

using System.Windows;
using System.Windows.Controls;
using Velritor.Plugin.Cmdty;
using Allemex.Communication.Msg;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0551C402;
using Allemex.Common.StaticData;
using Allemex.Common.Service;
using Allemex.Common.UIFrame.TabPanel;
using Velritor.Frame.CommonControl.DateRange;
using Velritor.Frame.CommonControl;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// MoneyIOPage.xaml的交互逻辑
    /// </summary>
    public partial class MoneyIOPage : BasePage
    {
        public MoneyIOPage()
        {
            // Builds the controls declared in MoneyIOPage.xaml; the constructor sets no
            // DataContext, so any binding source must come from the XAML or from whoever creates
            // the page.
            InitializeComponent();
        }
    }
}
