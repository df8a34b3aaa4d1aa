// Stand-in for CefSharp.WinForms (not served): a blank WinForms control; the page never loads, so scripts are not run.
using System;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private readonly BlankBrowser browser = new BlankBrowser();

        public ChromiumWebBrowser(string address)
        {
            Address = address;
        }

        public string Address { get; private set; }
        /// <summary>
        /// Always false here, whereas in CefSharp it becomes true once the underlying browser has
        /// been created.
        /// </summary>
        public bool IsBrowserInitialized { get { return false; } }
        public BrowserSettings BrowserSettings { get; set; }
        public IRequestHandler RequestHandler { get; set; }
        public event EventHandler<TitleChangedEventArgs> TitleChanged;

        public IBrowser GetBrowser() { return browser; }
        public void RegisterJsObject(string name, object objectToBind, bool camelCaseJavascriptNames) { }
        public void ExecuteScriptAsync(string methodName, params object[] args) { }
        public void ShowDevTools() { }
        public void CloseDevTools() { }

        private class BlankBrowser : IBrowser
        {
            public void CloseBrowser(bool forceClose) { }
            public void CloseDevTools() { }
        }
    }
}
