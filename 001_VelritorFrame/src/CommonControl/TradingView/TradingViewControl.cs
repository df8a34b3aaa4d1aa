/*
 * Hosts a Chromium browser that loads the chart page inside a WPF control and drives the chart by
 * running named script functions in it. Construction stores the symbol, term, symbol list and
 * trading kind, subscribes to theme changes and queues browser creation on the UI thread. That
 * queued step hands the stored values to a TradingViewHelper, which is exposed to the page as a
 * script object. The helper's loaded signal is forwarded through the enabled event, and its
 * message signal pushes real-time data into the page. The public setters do nothing until the
 * browser reports it is initialized, and Close detaches the handlers and shuts the browser down.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using CefSharp;
using CefSharp.WinForms;
using Allemex.Common.TradingView;
using Allemex.Common.TradingView.Model;
using System.Collections.Generic;
using System.Threading;
using GalaSoft.MvvmLight.Threading;
using Allemex.Core.Logger;
using Allemex.Core.Skin;

namespace Velritor.Frame.CommonControl.TradingView
{
    /// <summary>
    /// TradingViewControl.xaml 的交互逻辑
    /// </summary>
    public partial class TradingViewControl : UserControl
    {
        private string _symbol;
        private string _term;
        /// <summary>
        /// Symbol list given to the helper; both constructors require it to be non-null and
        /// non-empty.
        /// </summary>
        private List<Allemex.Common.TradingView.Model.Symbol> _symbols;
        private ChromiumWebBrowser _cwb;
        /// <summary>
        /// Created only when the queued initialization runs, so it is null until then.
        /// </summary>
        public TradingViewHelper helper;
        private TradingEnum tEnum;
        public delegate void Enabled();
        /// <summary>
        /// Raised when the helper reports that the page has loaded.
        /// </summary>
        public event Enabled enabled;

        public TradingViewControl(string symbol, List<Allemex.Common.TradingView.Model.Symbol> list, TradingEnum tEnum)
        {
            // With an empty symbol or a null or empty list, the constructor returns before
            // InitializeComponent, so no XAML content, browser or theme handler is set up.
            if (string.IsNullOrEmpty(symbol) || list == null || list.Count <= 0) { return; }
            // Paired with the removal in Close; until that runs, the theme manager keeps a
            // reference to this control.
            ThemeManager.Instance.ThemeChangeEvent += TradingViewControl_ThemeChangeEvent;
            this._symbol = symbol;
            // This constructor always uses a fixed default term string, while the second
            // constructor takes the term from the caller.
            this._term = XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(7424);
            this._symbols = list;
            this.tEnum = tEnum;


            //必须要初始化
            InitializeComponent();
            // Runs after InitializeComponent because the browser host is added to the TradingView
            // panel that the XAML creates.
            InitTradingView();
        }

        public TradingViewControl(string symbol, string term, List<Allemex.Common.TradingView.Model.Symbol> list, TradingEnum tEnum)
        {
            if (string.IsNullOrEmpty(symbol) || list == null || list.Count <= 0) { return; }
            ThemeManager.Instance.ThemeChangeEvent += TradingViewControl_ThemeChangeEvent;
            this._symbol = symbol;
            this._term = term;
            this._symbols = list;
            this.tEnum = tEnum;
            //必须要初始化
            InitializeComponent();
            InitTradingView();
        }

        void TradingViewControl_ThemeChangeEvent()
        {
            // Re-applies the theme manager's most recent skin to the chart.
            this.ChangeTheme(ThemeManager.Instance.LastSkin);
        }

        private void InitTradingView()
        {
            // Browser creation is queued through the dispatcher so it runs on the UI thread; until
            // it runs, _cwb and helper are null.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                this._cwb = new ChromiumWebBrowser(TradingViewHelper.TradingViewUrl());//初始化Cef浏览器插件
                this._cwb.BrowserSettings = new BrowserSettings() { Plugins = CefState.Enabled, WebSecurity = CefState.Disabled };
                this._cwb.RequestHandler =new Velritor.Frame.Helper.MyRequestHandler();
                this.helper = new TradingViewHelper(_symbol, _term, _symbols,tEnum);
                this.helper.isloaded += helper_isloaded;
                // The helper is registered under a fixed name so the page's scripts can call into
                // it, which is why it is created before this call.
                this._cwb.RegisterJsObject(XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(16086), helper, true);//注册WEB和winform,建立连接

                // The WinForms browser is wrapped in a WindowsFormsHost so it can be placed in the
                // WPF panel.
                WindowsFormsHost host = new WindowsFormsHost();//winform 作为容器插入wfp中
                host.Child = this._cwb;//将浏览器作为宿主窗口控件加载到wfp中
                TradingView.Children.Add(host);

               
                this.helper.sendMsgDel += helper_sendMsgDel;
            });
        }

        void helper_isloaded()
        {
            // The null-conditional call means a load signal with no subscribers is ignored.
            this.enabled?.Invoke();
        }

        public void Close()
        {
            Allemex.Core.Skin.ThemeManager.Instance.ThemeChangeEvent -= TradingViewControl_ThemeChangeEvent;
            // helper is null if Close runs before the queued initialization or after the
            // constructor returned early.
            if (this.helper != null)
            {
                this.helper.isloaded -= helper_isloaded;
                this.helper.sendMsgDel -= helper_sendMsgDel;
            }
            // Browser shutdown runs on a separate thread, so Close returns without waiting; dev
            // tools are closed first, then the browser is force-closed.
            Thread t = new Thread(() =>
            {
                try
                {
                    if (this._cwb != null)
                    {
                        this._cwb.GetBrowser().CloseDevTools();
                        this._cwb.GetBrowser().CloseBrowser(true);
                    }
                }
                catch (Exception e)
                {
                    // Failures while closing are logged as warnings and not rethrown.
                    LogHelper.Warn(XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(1082) + e);
                }
            });
            t.Start();
        }



        /// <summary>
        /// 分时图
        /// </summary>
        /// <param name="symbol">品种</param>
        /// <param name="term">项目</param>
        public void TimeSharingChart(string symbol, string term = "SPOT")
        {
            // This script call, like every one below, is skipped silently while the browser is not
            // yet initialized.
            if (this._cwb.IsBrowserInitialized)
            {
                // Symbol and term are joined with a fixed separator into the single argument the
                // script expects.
                string t = symbol + XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(11372) + term;
                this._cwb.ExecuteScriptAsync(XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(15732), new object[] { t });//TV定义的方法 用于切换期数
            }
        }

        private void helper_sendMsgDel()
        {
            if (this._cwb.IsBrowserInitialized)
            {
                // Triggered by the helper; sends the helper's current real-time data to the page.
                this._cwb.ExecuteScriptAsync(XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(15758), helper.RealTimeDate());
            }
        }

        /// <summary>
        /// 更改语言
        /// </summary>
        /// <param name="language"></param>
        public void ChangeLanguage(string language)
        {
            if (this._cwb.IsBrowserInitialized)
            {
                // One of two fixed arguments is chosen by whether the language string contains a
                // fixed marker substring.
                this._cwb.ExecuteScriptAsync(XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(15786), language.Contains(XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(15818)) ? XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(1724) : XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(1614));//TV定义的方法 用于切换语言
            }
        }

        public void ChangeTheme(SkinEnum theme)
        {
            if (this._cwb.IsBrowserInitialized)
            {
                // DarkBlue maps to the first argument and every other skin to the second.
                this._cwb.ExecuteScriptAsync(XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(1056), theme == SkinEnum.DarkBlue ? XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(1724) : XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(1614));//TV定义的方法 用于切换主题
            }
        }

        /// <summary>
        /// 更改品种
        /// </summary>
        /// <param name="symbol">标的</param>
        public void ChangeSymbol(string symbol)
        {
            if (this._cwb.IsBrowserInitialized)
            {
                // Only the symbol is sent; the term is not part of this call.
                this._cwb.ExecuteScriptAsync(XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(15826), symbol);
            }
        }

        public void SetStudy(string study)
        {
            if (this._cwb.IsBrowserInitialized)
            {
                // The study name is passed to the page unchanged.
                this._cwb.ExecuteScriptAsync(XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(15854), study);
            }
        }

        public void SetChartType(int type)
        {
            if (this._cwb.IsBrowserInitialized)
            {
                // The chart type number is passed to the page unchanged.
                this._cwb.ExecuteScriptAsync(XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(15874), type);
            }
        }

        /// <summary>
        /// 更改期数类型
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="resolution">1 3 5 13 30 3D 1H 4H 1D 1M 1W</param>
        /// <param name="term"></param>
        public void ChangeResolution(string symbol, string resolution, string term = "SPOT")
        {
            if (this._cwb.IsBrowserInitialized)
            {
                string _term = term;
                // Two specific term values are replaced by the same default term the first
                // constructor uses; any other term passes through unchanged before being joined
                // with the symbol.
                if (term == XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(7388) || term == XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(7406))
                {
                    _term = XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(7424);
                }
                // The joined symbol-plus-term and the resolution go as two separate script
                // arguments.
                this._cwb.ExecuteScriptAsync(XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(15902), symbol + XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(11372) + _term, resolution);//TV定义的方法 用于切换期数
            }
        }

        /// <summary>
        /// 调试模式，调试html
        /// </summary>
        public void ShowDevTools()
        {
            if (this._cwb.IsBrowserInitialized)
            {
                // Opens Chromium's developer tools for the hosted page.
                this._cwb.ShowDevTools();
            }
        }


    }
}
