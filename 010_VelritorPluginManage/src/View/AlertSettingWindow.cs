/*
 * Code-behind for the interval settings window: it loads the layout and forwards tab changes to
 * the view model's TabSelectedCommand, doing nothing when DataContext is not an
 * AlertSettingViewModel.
 */
using Allemex.Common.Env;
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;
using Velritor.Plugin.Manage.ViewModel;

namespace Velritor.Plugin.Manage.View
{
    /// <summary>
    /// 系统，间隔时间设置
    /// </summary>
    public partial class AlertSettingWindow : BaseWindow
    {
         /// <summary>
         /// 构造函数
         /// </summary>
         public AlertSettingWindow()
         {
             InitializeComponent();
         }

         /// <summary>
         /// 页签切换：把页签的Tag交给视图模型的页签选中命令（内层控件的选择事件不处理）
         /// </summary>
         private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
         {
             // SelectionChanged is a routed event that bubbles up from nested selectors, so only
             // events raised by the TabControl itself pass this check.
             if (e.OriginalSource == sender)
             {
                 (DataContext as AlertSettingViewModel)?.TabSelectedCommand.Execute(((TabControl)sender).SelectedValue);
             }
         }
    }
}
