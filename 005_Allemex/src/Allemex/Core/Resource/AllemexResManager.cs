/*
 * Sets up the application's resources at startup and exposes them through one shared instance.
 * `Init` records the start path, creates the local resource folder and hands it to
 * `LocalResManager`, then reads XML resources. Server addresses and HTTP/TCP settings go to
 * `ServerManager`, and exception messages go to `ExCodeMsg`. Exception messages are read in up to
 * three layers. A failure while loading server info throws, but a failure while loading messages
 * is only logged. The MAC address is looked up on demand through WMI and cached.
 */
using System;
using System.IO;
using System.Management;
using System.Xml;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using Allemex.Core.Server;
using Allemex.Core.Utils;

namespace Allemex.Core.Resource
{
    /// <summary>
    /// Fmcli资源管理器
    /// </summary>
    public class AllemexResManager
    {
        /// <summary>
        /// Created by the static constructor, so `Instance` is never null. `LocalResDir` and
        /// `AppPath` stay null until `Init` runs.
        /// </summary>
        private static readonly AllemexResManager _instance;

        /// <summary>
        /// 本地资源目录(在程序启动路径下)
        /// </summary>
        private string _localResDir;

        /// <summary>
        /// 程序启动路径
        /// </summary>
        private string _appPath;

        /// <summary>
        /// Filled lazily by the `MacAddress` getter and then reused.
        /// </summary>
        private string _macAddress;


        /// <summary>
        /// 初始完成后资源管理器已经可用
        /// </summary>
        static AllemexResManager()
        {
            _instance = new AllemexResManager();
        }

        private AllemexResManager()
        {
        }

        public static AllemexResManager Instance
        {
            get { return _instance; }
        }

        public string LocalResDir
        {
            get { return _localResDir; }
        }

        public string AppPath
        {
            get { return _appPath; }
        }

        public string MacAddress
        {
            get
            {
                // The WMI lookup repeats on every access while nothing is cached. That happens
                // when no adapter is IP-enabled or when an earlier lookup failed.
                if (string.IsNullOrEmpty(_macAddress))
                {
                    try
                    {
                        using (var mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                        {
                            foreach (ManagementObject mObject in mc.GetInstances())
                            {
                                // Every IP-enabled adapter overwrites the field, so with two
                                // enabled adapters the one enumerated last wins.
                                if ((bool) mObject["IPEnabled"])
                                {
                                    _macAddress = mObject["MacAddress"].ToString();
                                }
                                mObject.Dispose();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is only logged, and the getter returns whatever was cached
                        // before the failure, possibly null.
                        LogHelper.Error("获取Mac地址失败", ex);
                    }
                }
                return _macAddress;
            }
        }

        /// <summary>
        /// The order matters. The app path must be set first because `InitLocalResDir` combines it.
        /// The local folder, which also initializes `LocalResManager`, comes before the XML
        /// resources are read.
        /// </summary>
        public void Init(string appPath)
        {
            _appPath = appPath;
            InitLocalResDir();
            InitXmlResource();
        }

        private void InitLocalResDir()
        {
            // The resource folder sits directly under the start path.
            _localResDir = Path.Combine(_appPath, ResDefine.RootResDirName);
            FileUtil.CreateDirectory(_localResDir);

            // `LocalResManager` builds its file path from this folder, so the folder is created
            // first.
            LocalResManager.Instance.Init(_localResDir);
        }

        private void InitXmlResource()
        {
            // Server info is loaded first. Any failure there throws and stops `Init`, so
            // `LoadExCodeMsg` never runs.
            LoadServerInfo();
            LoadExCodeMsg();
        }

        private void LoadServerInfo()
        {
            string xmlRes = ResDefine.XmlConfig.ServerInfo.Res;
            if (string.IsNullOrWhiteSpace(xmlRes))
            {
                // Thrown outside the try block, so this exception reaches the caller without being
                // wrapped.
                throw new PlatformException("读取服务器信息资的源为空");
            }
            try
            {
                var xmlUtil = new XmlUtil(xmlRes, true);

                // Each enum value produces one `ServerInfo`, registered under the enum name. Its
                // nodes are read at "ServerInfoDoc/<name>/<tag>", so the XML needs one element
                // named after each enum member.
                foreach (ServerTypeEnum serverType in Enum.GetValues(typeof(ServerTypeEnum)))
                {
                    string serverName = Enum.GetName(typeof(ServerTypeEnum), serverType);
                    ServerInfo info = new ServerInfo();
                    info.ServerName = serverName;
                    info.Host = xmlUtil.GetNodeInnerText("ServerInfoDoc/" + serverName + "/" + ResDefine.XmlConfig.ServerInfo.Host);
                    info.Port = xmlUtil.GetNodeInnerText("ServerInfoDoc/" + serverName + "/" + ResDefine.XmlConfig.ServerInfo.Port);
                    info.Protocal =
                        xmlUtil.GetNodeInnerText("ServerInfoDoc/" + serverName + "/" + ResDefine.XmlConfig.ServerInfo.Protocol);
                    ServerManager.Instance.PutServerInfo(serverName, info);
                }

                //xml文件配置的http参数
                var httpRelativeUrl =
                    xmlUtil.GetNodeInnerText(ResDefine.XmlConfig.ServerInfo.HttpRelativeUrl);
                var httpTimeout =
                    xmlUtil.GetNodeInnerText(ResDefine.XmlConfig.ServerInfo.HttpTimeout);
                var httpDownloadTimeout =
                    xmlUtil.GetNodeInnerText(ResDefine.XmlConfig.ServerInfo.HttpDownloadTimeout);
                var httpMethod =
                    xmlUtil.GetNodeInnerText(ResDefine.XmlConfig.ServerInfo.HttpMethod);
                var httpConnectionLimit =
                    xmlUtil.GetNodeInnerText(ResDefine.XmlConfig.ServerInfo.HttpConnectionLimit);
                var httpKeepAlive =
                    xmlUtil.GetNodeInnerText(ResDefine.XmlConfig.ServerInfo.HttpKeepAlive);
                // `Convert.ToInt32` throws `FormatException` on non-numeric text, and
                // `Convert.ToBoolean` accepts only "True" or "False" in any case. Such errors fall
                // into the catch below.
                ServerManager.Instance.SetHttpProperty(
                    httpRelativeUrl,
                    Convert.ToInt32(httpTimeout),
                    Convert.ToInt32(httpDownloadTimeout),
                    httpMethod,
                    Convert.ToInt32(httpConnectionLimit),
                    Convert.ToBoolean(httpKeepAlive)
                    );

                //xml文件配置的tcp参数
                var tcpRetryCount =
                    xmlUtil.GetNodeInnerText(ResDefine.XmlConfig.ServerInfo.TcpRetryCount);
                var tcpHeartbeatTimes =
                    xmlUtil.GetNodeInnerText(ResDefine.XmlConfig.ServerInfo.TcpHeartbeatTimes);
                var tcpHeartbeatPeriod =
                    xmlUtil.GetNodeInnerText(ResDefine.XmlConfig.ServerInfo.TcpHeartbeatPeriod);
                var tcpReconnectWaitTime =
                    xmlUtil.GetNodeInnerText(ResDefine.XmlConfig.ServerInfo.TcpReconnectWaitTime);
                ServerManager.Instance.SetTcpProperty(
                    Convert.ToInt32(tcpRetryCount),
                    Convert.ToInt32(tcpHeartbeatTimes),
                    Convert.ToInt32(tcpHeartbeatPeriod),
                    Convert.ToInt32(tcpReconnectWaitTime)
                    );

                // The file name is appended right after the `NewsInfoPrefix` tag with no "/"
                // between them. The lookup happens only when that name is non-empty.
                var newsInfoPrefix = ResDefine.XmlConfig.ConfigDefine.EmbedFileName;
                if (!string.IsNullOrEmpty(newsInfoPrefix))
                {
                    ServerManager.Instance.NewsInfoPrefix = xmlUtil.GetNodeInnerText("ServerInfoDoc/" + ResDefine.XmlConfig.ServerInfo.NewsInfoPrefix + newsInfoPrefix);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a number that fails to parse, becomes a
                // `PlatformException` that keeps the original error as its inner exception.
                throw new PlatformException("加载服务器信息失败", ex);
            }
        }

        private void LoadExCodeMsg()
        {
            // Messages load in three layers: a common file, a system-level resource, then an
            // application-level resource. A missing source or a failure in any layer returns early
            // and skips every later layer.
            string xmlRes = ResDefine.XmlConfig.ExCodeMsg.Res;
            if (string.IsNullOrWhiteSpace(xmlRes))
            {
                LogHelper.Error("加载" + ResDefine.XmlConfig.ExCodeMsg.Res + "配置资源为空");
                return;
            }

            #region 先载入公共异常信息
            try
            {
                //xml文件载入
                var xmlUtil = new XmlUtil(xmlRes, true);
                XmlNodeList msgNodeList = xmlUtil.GetNodeList(ResDefine.XmlConfig.ExCodeMsg.MsgTag);
                for (int idx = 0; idx < msgNodeList.Count; idx++)
                {
                    XmlNode msgNode = msgNodeList.Item(idx);
                    // The key is the `IdxAttr` attribute, and the two texts come from the first
                    // and last child. A node with a single child passes that child's text twice.
                    ExCodeMsg.PutExDesc(msgNode.Attributes[ResDefine.XmlConfig.ExCodeMsg.IdxAttr].Value, msgNode.FirstChild.InnerText,
                                        msgNode.LastChild.InnerText);
                }
            }
            catch (Exception ex)
            {
               LogHelper.Error("加载" + ResDefine.XmlConfig.ExCodeMsg.Res + "配置文件公共配置出错", ex);
                return;
            }
            #endregion


            #region 载入系统级别的异常信息，替换上面加入的公共异常信息配置
            string asmXmlRes = ResDefine.XmlConfig.ExCodeMsg.AssemblyXmlRes;
            // The source must contain the separator. It is split at "|", so "A|B" becomes "A" and
            // "B", which are passed to `XmlUtil`.
            if (string.IsNullOrWhiteSpace(asmXmlRes) || !asmXmlRes.Contains(ResDefine.AssemblyInfo.Split))
            {
               LogHelper.Error(ResDefine.XmlConfig.ExCodeMsg.Res + "系统级别配置资源为空");
                return;
            }


            try
            {
                //xml文件载入
                string[] assInfo = asmXmlRes.Split('|');
                var xmlUtil = new XmlUtil(assInfo[0], assInfo[1]);
                XmlNodeList msgNodeList = xmlUtil.GetNodeList(ResDefine.XmlConfig.ExCodeMsg.MsgTag);
                for (int idx = 0; idx < msgNodeList.Count; idx++)
                {
                    XmlNode msgNode = msgNodeList.Item(idx);
                    ExCodeMsg.PutExDesc(msgNode.Attributes[ResDefine.XmlConfig.ExCodeMsg.IdxAttr].Value, msgNode.FirstChild.InnerText,
                                        msgNode.LastChild.InnerText
                        );
                }
            }
            catch (Exception ex)
            {
          LogHelper.Error("加载" + ResDefine.XmlConfig.ExCodeMsg.Res + "系统级别的配置文件出错。", ex);
                return;
            }
            #endregion

            #region 在上面的基础之上载入应用级别的异常信息配置
            // This layer is put after the system-level entries, so its `PutExDesc` calls for the
            // same key come last.
            string appAsmXmlRes = ResDefine.XmlConfig.ExCodeMsg.AppAssemblyXmlRes;
            if (string.IsNullOrWhiteSpace(appAsmXmlRes) || !appAsmXmlRes.Contains(ResDefine.AssemblyInfo.Split))
            {
               LogHelper.Error(ResDefine.XmlConfig.ExCodeMsg.Res + "应用级别变异资源为空");
                return;
            }


            try
            {
                string[] assInfo = appAsmXmlRes.Split('|');
                var xmlUtil = new XmlUtil(assInfo[0], assInfo[1]);
                XmlNodeList msgNodeList = xmlUtil.GetNodeList(ResDefine.XmlConfig.ExCodeMsg.MsgTag);
                for (int idx = 0; idx < msgNodeList.Count; idx++)
                {
                    XmlNode msgNode = msgNodeList.Item(idx);
                    ExCodeMsg.PutExDesc(msgNode.Attributes[ResDefine.XmlConfig.ExCodeMsg.IdxAttr].Value, msgNode.FirstChild.InnerText,
                                        msgNode.LastChild.InnerText);
                }
            }
            catch (Exception ex)
            {
                // This is the last layer, so logging is all that is left to do.
                LogHelper.Error("加载" + ResDefine.XmlConfig.ExCodeMsg.Res + "应用级别的配置文件出错。",
                                ex);
            }
            #endregion
        }
    }
}
