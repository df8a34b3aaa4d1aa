/*
 * 文件名称 ：ConditionOrderWindow.cs
 * 文件功能 ：条件单
 */

using System.Windows;
using System.Windows.Controls;
using Velritor.Common.TermTrade.Util;
using Allemex.Communication.Msg;
using Allemex.Communication.Framework;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551C476;
using Allemex.Common.Component;
using Allemex.Common.Download;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0551C402;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P8.A0551C477;
using Velritor.Frame.CommonControl;
using Allemex.Common.Cache;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// ConditionOrderWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ConditionOrderWindow : Window
    {
        public ConditionOrderWindow()
        {
            InitializeComponent();
        }

        private void btnCloseClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
