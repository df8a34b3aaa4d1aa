/*
 * UserControl that tells its IViewViewModel data context the view has loaded, at most once per
 * page instance.
 */
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;

namespace Allemex.Common.UIFrame.TabPanel
{
     /// <summary>
     /// 带装载事件的Page页,页面装入一次后，装载事件ViewLoaded不会再触发。
     /// </summary>
     public class BasePage : UserControl
     {
          /// <summary>
          /// 构造函数
          /// </summary>
          public BasePage()
          {
               this.Loaded += (d, e) =>
               {
                    // Loaded can fire again when the control re-enters the visual tree, for
                    // example when switching tabs. This flag limits the work to the first time.
                    if (!this.isLoaded)
                    {
                         // The flag is set before the DataContext check. If no IViewViewModel is
                         // bound at the first load, ViewLoaded is never called for this page.
                         this.isLoaded = true;
                         IViewViewModel basePanelViewModel = this.DataContext as IViewViewModel;
                         if (basePanelViewModel != null)
                         {
                              basePanelViewModel.ViewLoaded();
                              basePanelViewModel.IsViewLoaded = true;
                         }
                    }
               };
          }

          /// <summary>
          /// 是否已经装载。
          /// </summary>
          private bool isLoaded = false;
     }
}
