/*
 * Runs the resource singletons against a private copy of the application folder: the constructor
 * copies server.xml and errorCode.xml into a fresh temp Config folder and initialises the resource
 * manager from it, and Dispose clears the logout callback and deletes the folder. The tests read
 * server and connection settings, write and reload the local settings file, route exceptions
 * through ExManager, and edit XML through XmlUtil.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Allemex.Core.Ex;
using Allemex.Core.Global;
using Allemex.Core.Resource;
using Allemex.Core.Server;
using Allemex.Core.Utils;
using Xunit;

namespace Velritor.Tests.Core
{
    /// <summary>
    /// Settings files, local resource file, error texts and ExManager share process-wide singletons.
    /// </summary>
    [Collection("Core singletons")]
    public class ResourceTests : IDisposable
    {
        /// <summary>
        /// A new folder per instance; xUnit builds one instance per test, so each test works on its
        /// own copy.
        /// </summary>
        private readonly string _appPath = Path.Combine(Path.GetTempPath(), "core-res-" + Guid.NewGuid().ToString("N"));

        public ResourceTests()
        {
            Directory.CreateDirectory(Path.Combine(_appPath, "Config"));
            foreach (string name in new[] { "server.xml", "errorCode.xml" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", name), Path.Combine(_appPath, "Config", name));
            }
            // The server settings and error texts asserted below are read from the copied Config
            // files.
            AllemexResManager.Instance.Init(_appPath);
        }

        public void Dispose()
        {
            // Passing null removes the callback one test installs, so it cannot fire during later
            // tests.
            ExManager.RegisterLogoutExcepCallBack(null);
            Directory.Delete(_appPath, true);
        }

        [Fact]
        public void InitLoadsServerSettingsBesideTheExe()
        {
            ServerInfo http = ServerManager.Instance.GetServerInfo(ServerTypeEnum.SvcServiceHost.ToString());
            Assert.Equal("127.0.0.1", http.Host);
            Assert.Equal("HTTP", http.Protocal);
            Assert.Contains(ServerManager.Instance.GetTcpServerInfos(), s => s.ServerName == ServerTypeEnum.MsgHost.ToString() && s.Port == "9876");
            Assert.Equal("/service", ServerManager.Instance.HttpProperty.RelativeUrl);
            Assert.Equal("POST", ServerManager.Instance.HttpProperty.Method);
            Assert.True(ServerManager.Instance.HttpProperty.KeepAlive);
            Assert.Equal(3, ServerManager.Instance.TcpProperty.RetryCount);
            Assert.Equal(30000, ServerManager.Instance.TcpProperty.HeartbeatPeriod);
            Assert.StartsWith("http://127.0.0.1", ServerManager.Instance.NewsInfoPrefix);
            // The message is the text kept for code 100301 followed by the given detail.
            Assert.Equal("交换密钥失败：冲突", new PlatformException("100301", "冲突").Message);
        }

        [Fact]
        public void LocalSettingsAreWrittenAndReadBack()
        {
            string localFile = LocalResManager.Instance.LocalResFileFullPath;
            // Init has already created the local settings file by this point.
            Assert.True(File.Exists(localFile));
            LocalResManager.Instance.SaveLoadData(new Dictionary<string, string>
            {
                { LocalDataConst.KEY_EmpId, "trader01" }, { LocalDataConst.KEY_Account, "C001" }, { LocalDataConst.KEY_Skin, "White" }
            });
            LocalResManager.Instance.WriteProxyInfo(new ProxyServerInfo { Enable = true, ConnType = "HTTP", Host = "127.0.0.1", Port = "3128", UserId = "u", Password = "p" });
            LocalResManager.Instance.SaveResolution(1.25);

            // Re-running Init on the file's folder rereads it, so the assertions see what was
            // persisted rather than values held in memory.
            LocalResManager.Instance.Init(Path.GetDirectoryName(localFile));
            Assert.Equal("trader01", LocalResManager.Instance.LastLandName);
            Assert.Equal("C001", LocalResManager.Instance.LastCompanyId);
            // SaveResolution(1.25) is read back as the text "125".
            Assert.Equal("125", LocalResManager.Instance.ResolutionFactor);
            // Reloading also pushes the saved skin and proxy into the theme and server managers.
            Assert.Equal(Allemex.Core.Skin.SkinEnum.White, Allemex.Core.Skin.ThemeManager.Instance.LastSkin);
            Assert.True(ServerManager.Instance.ProxyServerInfo.IsEnable());
            Assert.Equal("3128", ServerManager.Instance.ProxyServerInfo.Port);
        }

        [Fact]
        public void ExManagerHandsExceptionsToHandlerOrLogout()
        {
            var handler = new RecordingHandler();
            var ex = new ExternalException("YCEA0541C01", "暂无报价", "trace-1");
            // The exception and title are handed to the given handler's Popup.
            ex.ProcessException("价格试算失败", handler);
            Assert.Same(ex, handler.Exception);
            Assert.Equal("价格试算失败", handler.Title);
            Assert.Contains("YCEA0541C01", ex.DtlMsg);

            string logout = null;
            // With a logout callback registered, a session-expired error is not shown; the
            // callback receives the logout token instead.
            ExManager.RegisterLogoutExcepCallBack(msg => logout = msg);
            handler.Exception = null;
            ExManager.ProcessException(new ExternalException(ApplicationContext.SessionExpired, null, "trace-2"), "查询失败", handler);
            Assert.Null(handler.Exception);
            Assert.Equal(Const.ConstInitValue.LogoutToken, logout);
        }

        [Fact]
        public void XmlUtilQuotesAttributeValuesAndRefusesBadPathsAndResources()
        {
            var xml = new XmlUtil(Path.Combine(_appPath, "grid.xml"), true, "Grids");
            XmlElement root = xml.GetNode("Grids") as XmlElement;
            // The key value contains both quote kinds; a second put with that key finds the
            // existing element and overwrites its text instead of adding another.
            XmlElement col = xml.PutElementWithAttr(root, "Col", "key", "a\"b'c", "1");
            Assert.Same(col, xml.PutElementWithAttr(root, "Col", "key", "a\"b'c", "2"));
            Assert.Equal("2", col.InnerText);
            // A malformed XPath and a missing embedded resource both surface as PlatformException.
            Assert.Throws<PlatformException>(() => xml.GetNode("Grids/["));
            Assert.Throws<PlatformException>(() => new XmlUtil("Allemex.Core", "Allemex.Core.Config.none.xml"));
        }

        /// <summary>
        /// Keeps the last exception and title shown; the timed overload forwards to the plain one.
        /// </summary>
        private class RecordingHandler : IExceptionHandler
        {
            public Exception Exception;
            public string Title;

            public void Popup(Exception ex, string exTitle)
            {
                Exception = ex;
                Title = exTitle;
            }

            public void Popup(Exception ex, string exTitle, bool isAutoClosed, int delayTime)
            {
                Popup(ex, exTitle);
            }
        }
    }
}
