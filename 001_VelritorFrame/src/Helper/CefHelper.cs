/*
 * Manages the process-wide lifecycle of the CefSharp browser engine. InitializeCef starts it once
 * with settings from InitSetting, which supplies a culture-based language and an optional proxy,
 * and ShutDown stops it. KillBrowserSubProcess force-ends leftover helper processes. The
 * Cef.IsInitialized guards turn repeated init or shutdown calls into no-ops.
 */
using CefSharp;
using Allemex.Core.Logger;
using Allemex.Core.Server;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace Velritor.Frame.Helper
{
    /// <summary>
    /// CEF处理类
    /// </summary>
    public class CefHelper
    {
        /// <summary>
        /// 初始化CEF
        /// </summary>
        public static bool InitializeCef()
        {
            // Returns true when CEF was already initialized, the result of Cef.Initialize on the
            // first call, and false if initialization throws.
            try
            {
                //初始化CEF控件
                if (!Cef.IsInitialized)
                {
                    //CEF的“Initialize”只需要执行一次
                    return Cef.Initialize(InitSetting(), true, false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 关闭Cef
        /// </summary>
        public static void ShutDown()
        {
            try
            {
                // Shutdown is attempted only after a successful init; failures are logged and not
                // rethrown.
                if (Cef.IsInitialized)
                {
                    Cef.Shutdown();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("关闭Cef失败", ex);
            }
        }

        /// <summary>
        /// 关闭浏览器的子线程
        /// </summary>
        public static void KillBrowserSubProcess()
        {
            //关闭浏览器的子线程，否则浏览器会挂死
            Process[] browserProcess = Process.GetProcessesByName("CefSharp.BrowserSubprocess");
            // Matches every running process with this name on the machine, not only those started
            // by this application.
            if (browserProcess != null && browserProcess.Count() > 0)
            {
                foreach (Process proc in browserProcess)
                {
                    //强制关闭进程
                    try
                    {
                        proc.Kill();
                        // Waits at most 1000 ms for each process to exit; a failure on one process
                        // is logged and the loop moves on to the next.
                        proc.WaitForExit(1000);
                        LogHelper.Info("关闭Cef子线程完成");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Cef初始化设置
        /// </summary>
        /// <returns></returns>
        private static CefSettings InitSetting()
        {
            CefSettings settings = new CefSettings();
            //自动获取浏览器环境语言
            string lang = CultureInfo.CurrentCulture.Name;
            // The current culture name, for example zh-CN, serves both as CEF's UI locale and as
            // its Accept-Language value.
            settings.Locale = lang;
            settings.AcceptLanguageList = lang;

            settings.CefCommandLineArgs.Add("disable-usermedia-screen-capturing", "1");
            settings.CefCommandLineArgs.Add("enable-usermedia-screen-capturing", "1");

            //设置Cef的代理服务器地址
            if (ServerManager.Instance.ProxyServerInfo.IsEnable())
            {
                // The proxy is passed as one host:port argument, e.g. host proxy and port 8080
                // give proxy:8080.
                settings.CefCommandLineArgs.Add("proxy-server", ServerManager.Instance.ProxyServerInfo.Host + ":" + ServerManager.Instance.ProxyServerInfo.Port);
            }
            return settings;
        }
    }
}
