/*
 * Holds the program's server connection settings in one process-wide ServerManager instance, which
 * other code reads after filling it through the Put and Set methods. Named ServerInfo entries sit
 * in a dictionary keyed by server name, and the TCP servers among them can be picked out by their
 * protocol string. Proxy, TCP and HTTP settings are each held as a single object that a later call
 * replaces whole. Each getter returns null until the matching Put or Set method has run, so setup
 * must happen before the values are read.
 */
using System;
using System.Collections.Generic;

namespace Allemex.Core.Server
{
    /// <summary>
    /// Plain holder for HTTP request settings; ServerManager.SetHttpProperty builds a fresh one and
    /// HttpProperty returns it.
    /// </summary>
    public class HttpProperty
    {
        /// <summary>
        /// BIZ请求的相对路径
        /// </summary>
        public string RelativeUrl { get; set; }

        /// <summary>
        /// 连接超时时长
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// 下载数据的超时时长
        /// </summary>
        public int DownloadTimeout { get; set; }

        /// <summary>
        /// 请求方式
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// 单个应用程序与域名的最大连接数
        /// </summary>
        public int ConnectionLimit { get; set; }

        /// <summary>
        /// 是否保持连接
        /// </summary>
        public bool KeepAlive { get; set; }
    }

    public class ProxyServerInfo
    {
        /// <summary>
        /// 是否启用proxyServer
        /// </summary>
        public bool Enable { get; set; }

        /// <summary>
        /// 请求协议类型
        /// </summary>
        public string ConnType { get; set; }

        /// <summary>
        /// 代理服务器IP
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// 代理服务器端口
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// 代理服务器用户名
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 代理服务器密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Returns true only when Enable is set and all five of Host, Port, UserId, Password and
        /// ConnType hold non-blank text. For example, Enable true with Password set to "  " gives
        /// false.
        /// </summary>
        public bool IsEnable()
        {
            if (!Enable)
            {
                return false;
            }

            return !string.IsNullOrWhiteSpace(Host) && !string.IsNullOrWhiteSpace(Port)
                    && !string.IsNullOrWhiteSpace(UserId) && !string.IsNullOrWhiteSpace(Password)
                    && !string.IsNullOrWhiteSpace(ConnType);
        }

    }

    /// <summary>
    ///  服务器
    /// </summary>
    public class ServerInfo
    {
        /// <summary>
        ///  服务器名
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// IP或域名
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        ///  子域名
        /// </summary>
        public string SubHost { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// 通讯协议(HTTP/TCP)
        /// </summary>
        public string Protocal { get; set; }

    }

    /// <summary>
    /// 服务器管理类
    /// </summary>
    public class ServerManager
    {
        /// <summary>
        /// Built once by the static constructor; because the constructor is private, every caller
        /// shares this one object.
        /// </summary>
        private readonly static ServerManager instance;

        /// <summary>
        /// 服务器
        /// </summary>
        private Dictionary<string, ServerInfo> dict;

        /// <summary>
        ///  HttpProxyServer
        /// </summary>
        private ProxyServerInfo proxyServerInfo;

        /// <summary>
        /// Tcp连接属性
        /// </summary>
        private TcpProperty tcpProperty;

        /// <summary>
        /// Http连接属性
        /// </summary>
        private HttpProperty httpProperty;
 
        /// <summary>
        /// Kept and returned as given, with no checks on the value.
        /// </summary>
        private string newsInfoPrefix;

        static ServerManager()
        {
            instance = new ServerManager();
        }

        private ServerManager()
        {
            dict = new Dictionary<string, ServerInfo>();
        }

        public static ServerManager Instance
        {
            get { return instance; }
        }
        
        public ProxyServerInfo ProxyServerInfo
        {
            get
            {
                return proxyServerInfo;
            }
        }

        /// <summary>
        /// Removing first lets a repeated name replace the old entry, since Dictionary.Add throws
        /// on a duplicate key; a null serverName throws ArgumentNullException.
        /// </summary>
        public void PutServerInfo(string serverName, ServerInfo serverInfo)
        {
            if (dict.ContainsKey(serverName))
            {
                dict.Remove(serverName);

            }
            dict.Add(serverName, serverInfo);
        }
        
        public void PutProxyServerInfo(ProxyServerInfo proxyServerInfo)
        {
            this.proxyServerInfo = proxyServerInfo;
        }

        /// <summary>
        /// Changes the ServerInfo objects already registered in place, so any caller holding one
        /// sees the new SubHost; servers added afterwards keep their own SubHost.
        /// </summary>
        public void PutServerSubHost(string subHost)
        {
            foreach (ServerInfo serverinfo in dict.Values)
            {
                serverinfo.SubHost = subHost;
            }
        }

        /// <summary>
        /// 按服务器名取服务器
        /// </summary>
        public ServerInfo GetServerInfo(string serverName)
        {
            ServerInfo serverInfo;
            // Key lookup is case-sensitive, so "Main" and "main" are separate servers; an unknown
            // name gives null, not an exception.
            if (dict.TryGetValue(serverName, out serverInfo))
            {
                return serverInfo;
            }
            return null;
        }

        public List<ServerInfo> GetTcpServerInfos()
        {
            List<ServerInfo> serverList = new List<ServerInfo>();

            foreach (ServerInfo serverInfo in dict.Values)
            {
                // Uses an ordinal, case-sensitive match against the enum name "TCP", so a Protocal
                // of "tcp" is left out; an entry whose Protocal is null throws
                // NullReferenceException here.
                if (serverInfo.Protocal.Equals(ProtocalEnum.TCP.ToString()))
                {
                    serverList.Add(serverInfo);
                }
            };
            return serverList;
        }

        /// <summary>
        /// 设置TCP相关属性信息
        /// </summary>
        /// <param name="retryCount">重试次数</param>
        /// <param name="heartbeatTimes">连接测试超时次数</param>
        /// <param name="heartbeatPeriod">连接测试间隔时间</param>
        /// <param name="reconnectWaitTime">重新连接等待时间</param>
        public void SetTcpProperty(int retryCount,
                                      int heartbeatTimes,
                                      int heartbeatPeriod,
                                      int reconnectWaitTime)
        {
            // Each call swaps in a new object, so a TcpProperty that a caller fetched earlier
            // keeps its old values.
            this.tcpProperty = new TcpProperty
            {
                RetryCount = retryCount,
                HeartbeatTimes = heartbeatTimes,
                HeartbeatPeriod = heartbeatPeriod,
                ReconnectWaitTime = reconnectWaitTime
            };
        }

        /// <summary>
        /// Null until SetTcpProperty has been called.
        /// </summary>
        public TcpProperty TcpProperty
        {
            get
            {
                return tcpProperty;
            }
        }

        public void SetHttpProperty(string relativeUrl, int timeout, int downloadTimeout, string method,
                                      int ConnectionLimit, bool KeepAlive)
        {
            // As with the TCP settings, a new object replaces the old one, and a reference fetched
            // earlier does not change.
            this.httpProperty = new HttpProperty
            {
                RelativeUrl = relativeUrl,
                Timeout = timeout,
                DownloadTimeout = downloadTimeout,
                Method = method,
                ConnectionLimit = ConnectionLimit,
                KeepAlive = KeepAlive
            };
        }

        /// <summary>
        /// Null until SetHttpProperty has been called.
        /// </summary>
        public HttpProperty HttpProperty
        {
            get
            {
                return httpProperty;
            }
        }

        public string NewsInfoPrefix
        {
            get
            {
                return newsInfoPrefix;
            }
            set
            {
                newsInfoPrefix = value;
            }
        }
    }
}
