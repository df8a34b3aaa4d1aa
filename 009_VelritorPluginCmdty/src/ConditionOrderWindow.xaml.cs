/*
 * 文件名称 ：ConditionOrderWindow.cs
 * 文件功能 ：条件单
 */

using System.Windows;
using System.Windows.Controls;
using Allemex.Communication.Msg;
using Allemex.Common.Service;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0551C402;
using Allemex.Common.StaticData;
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
            // Builds the controls declared in the XAML, so it must run before any named element of
            // the window is touched.
            InitializeComponent();
        }

        private void btnCloseClick(object sender, RoutedEventArgs e)
        {
            // Closes the window straight away without setting DialogResult.
            this.Close();
        }
    }
}
