/*
 * Hosts one Chromium browser inside a WPF page and keeps it in step with the application.
 * SetItemParam receives a ChromeMsgModel, records its tab type and builds a ChromiumWebBrowser for
 * its URL inside the page's grid, wrapped in a WindowsFormsHost. Page title changes are copied to
 * the parent tab header. For the System tab type, ViewLoaded subscribes to the theme manager so
 * that a skin switch is pushed into the page by script, and ViewUnLoaded removes that
 * subscription. Unloading or the remove command tears the browser down on a separate thread, and
 * AddChromeTab adds URL tabs to a TabControl on the same page.
 */
using CefSharp.WinForms;
using Velritor.Frame.Helper;
using Velritor.Frame.Model;
using Allemex.Common.UIFrame.ChromePanel;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Logger;
using Allemex.Core.Skin;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;

namespace Velritor.Frame.ViewModel
{
    /// <summary>
    /// 浏览器面板VM
    /// </summary>
    public class ChromeBrowserViewModel : BasePanelItemViewModel
    {
        #region 属性


        /// <summary>
        /// Cached result of looking up the page's TabControl; it stays null until Page is set and
        /// the lookup succeeds, so InitChromeTab retries on each call until then.
        /// </summary>
        private TabControl tabPanel;
        /// <summary>
        /// 浏览器面板对象
        /// </summary>
        public ChromiumWebBrowser Browser { get; private set; }

        /// <summary>
        /// Grid that receives the browser host, looked up and cached by InitBrowserSv in the same
        /// way.
        /// </summary>
        private Grid browserGrid;

        /// <summary>
        /// Tab type taken from the ChromeMsgModel in SetItemParam; only the System value makes
        /// ViewLoaded and ViewUnLoaded attach and detach the theme handler.
        /// </summary>
        private ChromeTabType type;

        private ICommand removeNavigationCommand;

        /// <summary>
        /// 移除当前面板
        /// </summary>
        public ICommand RemoveNavigationCommand
        {
            get
            {
                // Created on first access and reused afterwards, so bindings see the same command
                // instance.
                return removeNavigationCommand ?? (removeNavigationCommand = new RelayCommand<ChromeBrowserTabModel>(RemoveNavigation));
            }
        }
        #endregion
        #region 构造函数

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            if (this.type == ChromeTabType.System)
            {
                // ThemeManager is a singleton, so this subscription keeps the view model reachable
                // until ViewUnLoaded removes it under the same type check.
                ThemeManager.Instance.ThemeChangeEvent += TradingBrowserViewModel_TitleChangeEvent;
            }
        }

        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            try
            {
                if (this.type == ChromeTabType.System)
                {
                    ThemeManager.Instance.ThemeChangeEvent -= TradingBrowserViewModel_TitleChangeEvent;
                }
                // Errors from removing the handler or starting the teardown are logged rather than
                // thrown out of the unload.
                FreshChromiumWebBrowser();
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        #endregion
        #region 方法

        /// <summary>
        /// 浏览器面板初始化
        /// </summary>
        private void InitChromeTab()
        {
            if (this.Page != null && this.tabPanel == null)
            {
                this.tabPanel = this.Page.FindName("ucChromeBrowser") as TabControl;
            }
        }

        private void InitBrowserSv()
        {
            if (this.Page != null && this.browserGrid == null)
            {
                this.browserGrid = this.Page.FindName("grdBrowser") as Grid;
            }
        }

        #endregion
        #region 方法
        private void RemoveNavigation(ChromeBrowserTabModel tabModel)
        {
            // Closing a navigation tab releases the single hosted browser, using the same teardown
            // as unloading.
            FreshChromiumWebBrowser();
        }

        /// <summary>
        /// 关闭并释放浏览器
        /// </summary>
        private void FreshChromiumWebBrowser()
        {
            // The thread is started and not awaited, so this method returns before the browser has
            // closed.
            new System.Threading.Thread(() =>
             {
                 try
                 {

                     if (this.Browser != null)
                     {
                         // Detaching first stops late title updates from reaching the tab header
                         // while the browser shuts down.
                         this.Browser.TitleChanged -= Browser_TitleChanged;
                         this.Browser.CloseDevTools();
                         // Passing true forces the close without letting the page cancel it.
                         this.Browser.GetBrowser().CloseBrowser(true);
                         if (!this.Browser.IsDisposed)
                         {
                             // A WinForms control is disposed on the thread that owns its handle,
                             // so from this background thread the dispose is posted there with
                             // BeginInvoke.
                             if (this.Browser.InvokeRequired)
                             {
                                 this.Browser.BeginInvoke(new Action(() => this.Browser.Dispose()));
                             }
                             else
                             {
                                 this.Browser.Dispose();
                             }

                         }

                     }
                 }
                 catch (Exception ex)
                 {
                     LogHelper.Warn("关闭后刷新页面异常 ：" + ex);
                 }
             }).Start();
        }


        /// <summary>
        /// 设置项参数
        /// </summary>
        /// <param name="parameter">参数</param>
        public override void SetItemParam(object parameter)
        {
            base.SetItemParam(parameter);
            // Parameters of any other type go to the base only, and no browser is created.
            if (parameter != null && parameter is ChromeMsgModel)
            {
                ChromeMsgModel model = (ChromeMsgModel)parameter;
                this.type = model.MsgType;
                AddChromeBrowser(model.Content);

            }
        }

        /// <summary>
        /// 初始化浏览器窗体
        /// </summary>
        /// <param name="url">链接地址</param>
        private void AddChromeBrowser(string url)
        {
            // If the grdBrowser grid is not found in the page, nothing is created and the call
            // returns quietly.
            InitBrowserSv();
            if (this.browserGrid != null)
            {
                try
                {
                    //清空 grid
                    if (this.browserGrid.Children.Count > 0)
                    {
                        this.browserGrid.Children.Clear();
                    }


                    // ChromiumWebBrowser is a WinForms control, so it is wrapped in a
                    // WindowsFormsHost below before it goes into the WPF grid.
                    this.Browser = new ChromiumWebBrowser(url);
                    this.Browser.RequestHandler = new Velritor.Frame.Helper.MyRequestHandler();
                    // The back colour matches the skin, white for White and black otherwise, so
                    // the area shown before the page paints blends with the theme.
                    this.Browser.BackColor = ThemeManager.Instance.CurrentSkin == SkinEnum.White.ToString() ? System.Drawing.Color.White : System.Drawing.Color.Black;

                    // Detached again in FreshChromiumWebBrowser before the browser is closed.
                    this.Browser.TitleChanged += Browser_TitleChanged;

                    WindowsFormsHost host = new WindowsFormsHost();
                    host.Child = this.Browser;

                    this.browserGrid.Children.Add(host);

                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            }
        }
        /// <summary>
        /// 主题切换事件
        /// </summary>
        private void TradingBrowserViewModel_TitleChangeEvent()
        {
            //这里记住了上一次的主题的状态
            ChangeTheme(ThemeManager.Instance.LastSkin);
        }

        /// <summary>
        /// 换肤
        /// 只记录上一次主题的状态
        /// </summary>
        /// <param name="theme"></param>
        public void ChangeTheme(SkinEnum theme)
        {
            if (this.Browser.IsBrowserInitialized)
            {
                // Calls the page's JavaScript function setSkin with the skin name as its one
                // string argument; a call made before the browser is initialized is dropped, not
                // queued.
                Browser.ExecuteScriptAsync("setSkin", new object[] { theme.ToString() });
            }
        }

        /// <summary>
        /// 浏览器Title改变
        /// </summary>
        /// <param name="sender">通知</param>
        /// <param name="e">参数</param>
        private void Browser_TitleChanged(object sender, CefSharp.TitleChangedEventArgs e)
        {
            if (e.Title != null)
            {
                var title = e.Title.ToString();
                if (!string.IsNullOrWhiteSpace(title) && this.Parent != null)
                {
                    // CefSharp raises TitleChanged off the WPF UI thread, so the header update is
                    // marshalled through the dispatcher; blank titles are skipped, so the header
                    // keeps the last non-blank one.
                    DispatcherHelper.CheckBeginInvokeOnUI(() => this.Parent.Header = title);
                }
            }
        }

        /// <summary>
        /// 增加带页签的浏览器
        /// </summary>
        /// <param name="url"></param>
        public void AddChromeTab(string url)
        {
            InitChromeTab();
            if (this.tabPanel != null)
            {
                try
                {
                    ChromeBrowserTabModel tabModel = new ChromeBrowserTabModel(url);
                    this.tabPanel.Items.Add(tabModel);
                    // Selecting the new item brings the tab just added to the front.
                    this.tabPanel.SelectedItem = tabModel;
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            }
        }
        #endregion
    }
}
