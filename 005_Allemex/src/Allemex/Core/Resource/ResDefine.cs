/*
 * Names of configuration resources and the node paths read from them, grouped by file: server
 * settings, error-code descriptions and the local user file, with LocalDataConst holding keys that
 * the local paths embed. Almost everything is a compile-time constant built by concatenation, so
 * renaming a key changes every path that contains it. Only ServerInfo.Res and ExCodeMsg.Res are
 * computed, on each access, from AllemexResManager's application path and a relative name from
 * AppConfig.
 */
using System.IO;

namespace Allemex.Core.Resource
{
    /// <summary>
    /// 资源定义：配置文件位置与其中的节点路径
    /// </summary>
    public static class ResDefine
    {
        /// <summary>
        /// 本地资源目录名（程序目录下）
        /// </summary>
        public const string RootResDirName = AppConfig.LocalRelativeDir;

        /// <summary>
        /// 本地资源文件名（本地资源目录下）
        /// </summary>
        public const string LocalResFileName = "local.xml";

        public static class AssemblyInfo
        {
            /// <summary>
            /// 嵌入资源"程序集|资源名"的分隔符
            /// </summary>
            public const string Split = "|";
        }

        public static class XmlConfig
        {
            public static class ConfigDefine
            {
                /// <summary>
                /// 新闻网址前缀按运行环境配置
                /// </summary>
                public const string EmbedFileName = AppConfig.OperatingEnvironment;
            }

            /// <summary>
            /// 服务器配置（Config/server.xml）。Http、Tcp各值按位置传给 ServerManager.SetHttpProperty / SetTcpProperty，
            /// 节点名即参数名
            /// </summary>
            public static class ServerInfo
            {
                public static string Res
                {
                    // Evaluated on each access; if AppConfig.ServerConfig is rooted, Path.Combine
                    // returns it and ignores AppPath.
                    get { return Path.Combine(AllemexResManager.Instance.AppPath, AppConfig.ServerConfig); }
                }

                /// <summary>
                /// Bare element names with no parent path, unlike the ServerInfoDoc paths below.
                /// </summary>
                public const string Host = "Host";
                public const string Port = "Port";
                public const string Protocol = "Protocol";

                /// <summary>
                /// All Http settings sit under ServerInfoDoc/HttpProperty, and all Tcp settings
                /// under ServerInfoDoc/TcpProperty.
                /// </summary>
                public const string HttpRelativeUrl = "ServerInfoDoc/HttpProperty/RelativeUrl";
                public const string HttpTimeout = "ServerInfoDoc/HttpProperty/Timeout";
                public const string HttpDownloadTimeout = "ServerInfoDoc/HttpProperty/DownloadTimeout";
                public const string HttpMethod = "ServerInfoDoc/HttpProperty/Method";
                public const string HttpConnectionLimit = "ServerInfoDoc/HttpProperty/ConnectionLimit";
                public const string HttpKeepAlive = "ServerInfoDoc/HttpProperty/KeepAlive";

                public const string TcpRetryCount = "ServerInfoDoc/TcpProperty/RetryCount";
                public const string TcpHeartbeatTimes = "ServerInfoDoc/TcpProperty/HeartbeatTimes";
                public const string TcpHeartbeatPeriod = "ServerInfoDoc/TcpProperty/HeartbeatPeriod";
                public const string TcpReconnectWaitTime = "ServerInfoDoc/TcpProperty/ReconnectWaitTime";

                /// <summary>
                /// The trailing slash lets a child element name be appended directly to form a
                /// path.
                /// </summary>
                public const string NewsInfoPrefix = "NewsInfoPrefix/";
            }

            /// <summary>
            /// 错误码描述：公共（Config/errorCode.xml）、系统级、应用级（嵌入资源）
            /// </summary>
            public static class ExCodeMsg
            {
                public static string Res
                {
                    // Computed the same way as ServerInfo.Res, from AppConfig.PluginError.
                    get { return Path.Combine(AllemexResManager.Instance.AppPath, AppConfig.PluginError); }
                }

                public const string AssemblyXmlRes = AppConfig.PlatError;
                public const string AppAssemblyXmlRes = AppConfig.ExternalError;

                /// <summary>
                /// 每个Msg节点：首子节点中文描述，末子节点英文描述
                /// </summary>
                public const string MsgTag = "ErrorCodes/Msg";
                /// <summary>
                /// Name of the Msg attribute that holds the error code.
                /// </summary>
                public const string IdxAttr = "code";
            }

            /// <summary>
            /// 本地资源文件（模板为嵌入资源 Allemex.Core.Config.local.xml）
            /// </summary>
            public static class Local
            {
                public const string Res = AppConfig.LocalResTemp;

                public const string rootNode = "LocalRes";

                public const string resolutionFactor = "ResolutionFactor";

                public static class LastLoginInfo
                {
                    public const string parentTag = "LastLoginInfo";
                    /// <summary>
                    /// Concatenated at compile time into "LastLoginInfo/EmpId"; lastCompanyId
                    /// becomes "LastLoginInfo/Account".
                    /// </summary>
                    public const string lastLandName = parentTag + "/" + LocalDataConst.KEY_EmpId;
                    public const string lastCompanyId = parentTag + "/" + LocalDataConst.KEY_Account;
                }

                public static class UI
                {
                    /// <summary>
                    /// Also nested under LastLoginInfo, giving "LastLoginInfo/Language".
                    /// </summary>
                    public const string language = LastLoginInfo.parentTag + "/" + LocalDataConst.KEY_Language;
                    /// <summary>
                    /// Begins with a slash, giving "/LastLoginInfo/Skin", while language has no
                    /// leading slash; in XPath the slash anchors the path at the document root.
                    /// </summary>
                    public const string skin = "/" + LastLoginInfo.parentTag + "/" + LocalDataConst.KEY_Skin;
                }

                public static class ProxInfo
                {
                    /// <summary>
                    /// Bare element names for proxy settings; host and port use the same strings as
                    /// ServerInfo.Host and Port.
                    /// </summary>
                    public const string enable = "Enable";
                    public const string connectType = "ConnectType";
                    public const string host = "Host";
                    public const string port = "Port";
                    public const string userName = "UserName";
                    public const string password = "Password";
                }
            }
        }
    }

    /// <summary>
    /// 本地资源文件中上次登录信息的键（LocalResManager.SaveLoadData）
    /// </summary>
    public static class LocalDataConst
    {
        /// <summary>
        /// Used both as stored keys and inside the LastLoginInfo paths, so a change here alters
        /// both together.
        /// </summary>
        public const string KEY_EmpId = "EmpId";
        public const string KEY_Account = "Account";
        public const string KEY_Skin = "Skin";
        public const string KEY_Language = "Language";
    }
}
