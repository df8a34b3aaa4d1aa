// Stand-in for CefSharp (not served): the engine's start and settings, no browser engine behind them.
using System.Collections.Generic;

namespace CefSharp
{
    public enum CefState { Default, Enabled, Disabled }

    public class CefSettings
    {
        public string Locale { get; set; }
        public string AcceptLanguageList { get; set; }
        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();
    }

    public class BrowserSettings
    {
        public CefState Plugins { get; set; }
        public CefState WebSecurity { get; set; }
    }

    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Ignores all three arguments and reports success without starting any engine, unlike
        /// CefSharp's Initialize.
        /// </summary>
        public static bool Initialize(CefSettings settings, bool performDependencyCheck, bool browserProcessHandler)
        {
            IsInitialized = true;
            return true;
        }

        public static void Shutdown()
        {
            IsInitialized = false;
        }
    }
}
