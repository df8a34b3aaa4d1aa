/*
  * 文件名称 ：CheckControlQueryPage.cs
  * 文件功能 ：稽核信息 Page
  */

using System.Windows;
using System.Windows.Controls;
using Allemex.Communication.Msg;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0551C402;
using Allemex.Common.StaticData;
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

        /// <summary>
        /// 选中行变化时刷新右侧明细
        /// </summary>
        private void BondDataGird_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The view model is read from DataContext with a soft cast, so a page whose
            // DataContext is unset or of another type ignores selection changes instead of
            // throwing.
            var vm = this.DataContext as CheckControlQueryViewMedel;
            if (vm != null)
            {
                // Passes the grid's SelectedItem, which is null when the selection is cleared, as
                // the command parameter; Execute is called directly with no CanExecute check
                // first.
                vm.SelectionChangeCommond.Execute(BondDataGird.SelectedItem);
            }
        }
    }
}
