/*
 * Supplies CefSharp request callbacks whose only real work is answering authentication challenges
 * with the configured proxy login. The other members return fixed values that decide how CEF
 * treats navigation, loads and errors.
 */
using System.Windows;
using System.Windows.Media.Effects;
using CefSharp;
using Allemex.Core.Extension;
using Allemex.Core.Server;
using Allemex.MQ;

namespace Velritor.Frame.Helper
{
    public class MyRequestHandler : IRequestHandler
    {

        public bool GetAuthCredentials(IWebBrowser browserControl, IBrowser browser, IFrame frame, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback)
        {
            // With a proxy the configured login answers the challenge; without one false lets CEF
            // cancel it instead of waiting on a callback that never comes.
            if (ServerManager.Instance.ProxyServerInfo.IsEnable())
            {
                // isProxy is not checked, so while a proxy is enabled, any challenge, including
                // one from a server, gets the proxy user and password.
                callback.Continue(ServerManager.Instance.ProxyServerInfo.UserId, ServerManager.Instance.ProxyServerInfo.Password);
                return true;
            }
            return false;
        }

        public IResponseFilter GetResourceResponseFilter(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            // Null lets response bodies reach the page unfiltered.
            return null;
        }

        public bool OnBeforeBrowse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, bool isRedirect)
        {
            // False lets each navigation proceed; true would cancel it.
            return false;
        }

        public CefReturnValue OnBeforeResourceLoad(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback)
        {
            // Continue starts every resource load at once without holding the callback for later.
            return CefReturnValue.Continue;
        }

        public bool OnCertificateError(IWebBrowser browserControl, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback)
        {
            // False cancels the request, so a page with a certificate error fails to load.
            return false;
        }

        public bool OnOpenUrlFromTab(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, WindowOpenDisposition targetDisposition, bool userGesture)
        {
            // False leaves links opened into new tabs or windows to CEF's default handling.
            return false;
        }

        /// <summary>
        /// Plugin crashes, render process exits and load or redirect notifications are all ignored.
        /// </summary>
        public void OnPluginCrashed(IWebBrowser browserControl, IBrowser browser, string pluginPath)
        {
        }

        public bool OnProtocolExecution(IWebBrowser browserControl, IBrowser browser, string url)
        {
            // False keeps URLs with unknown schemes from being handed to the operating system.
            return false;
        }

        public bool OnQuotaRequest(IWebBrowser browserControl, IBrowser browser, string originUrl, long newSize, IRequestCallback callback)
        {
            // False denies requests for more storage quota.
            return false;
        }

        public void OnRenderProcessTerminated(IWebBrowser browserControl, IBrowser browser, CefTerminationStatus status)
        {

        }

        public void OnRenderViewReady(IWebBrowser browserControl, IBrowser browser)
        {
        }

        public void OnResourceLoadComplete(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request,
            IResponse response, UrlRequestStatus status, long receivedContentLength)
        {
        }

        public void OnResourceRedirect(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, ref string newUrl)
        {
        }

        public bool OnResourceResponse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            // False lets the response go on without a restart or redirect.
            return false;
        }
    }
}
