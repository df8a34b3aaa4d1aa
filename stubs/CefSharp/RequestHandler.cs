// Stand-in for CefSharp (not served): the request-handler contract and the types its callbacks name.
namespace CefSharp
{
    public enum CefReturnValue { Cancel, Continue, ContinueAsync }
    /// <summary>
    /// Only None exists here, whereas CefSharp's CefErrorCode lists many network and certificate
    /// error codes.
    /// </summary>
    public enum CefErrorCode { None }
    public enum WindowOpenDisposition { Unknown, CurrentTab, NewForegroundTab, NewBackgroundTab, NewPopup, NewWindow }
    public enum CefTerminationStatus { AbnormalTermination, ProcessWasKilled, ProcessCrashed }
    public enum UrlRequestStatus { Unknown, Success, IoPending, Canceled, Failed }

    public interface IWebBrowser { bool IsBrowserInitialized { get; } }
    public interface IBrowser
    {
        void CloseBrowser(bool forceClose);
        void CloseDevTools();
    }
    /// <summary>
    /// IFrame, IResponse and ISslInfo have no members here and IRequest has only Url, unlike
    /// CefSharp's fuller interfaces.
    /// </summary>
    public interface IFrame { }
    public interface IRequest { string Url { get; } }
    public interface IResponse { }
    public interface IResponseFilter { }
    public interface ISslInfo { }
    public interface IAuthCallback { void Continue(string username, string password); void Cancel(); }
    public interface IRequestCallback { void Continue(bool allow); void Cancel(); }

    public interface IRequestHandler
    {
        bool GetAuthCredentials(IWebBrowser browserControl, IBrowser browser, IFrame frame, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback);
        IResponseFilter GetResourceResponseFilter(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response);
        bool OnBeforeBrowse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, bool isRedirect);
        CefReturnValue OnBeforeResourceLoad(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback);
        bool OnCertificateError(IWebBrowser browserControl, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback);
        bool OnOpenUrlFromTab(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, WindowOpenDisposition targetDisposition, bool userGesture);
        void OnPluginCrashed(IWebBrowser browserControl, IBrowser browser, string pluginPath);
        bool OnProtocolExecution(IWebBrowser browserControl, IBrowser browser, string url);
        bool OnQuotaRequest(IWebBrowser browserControl, IBrowser browser, string originUrl, long newSize, IRequestCallback callback);
        void OnRenderProcessTerminated(IWebBrowser browserControl, IBrowser browser, CefTerminationStatus status);
        void OnRenderViewReady(IWebBrowser browserControl, IBrowser browser);
        void OnResourceLoadComplete(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response, UrlRequestStatus status, long receivedContentLength);
        void OnResourceRedirect(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, ref string newUrl);
        bool OnResourceResponse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response);
    }

    public class TitleChangedEventArgs : System.EventArgs
    {
        public TitleChangedEventArgs(string title) { Title = title; }
        public string Title { get; private set; }
    }
}
