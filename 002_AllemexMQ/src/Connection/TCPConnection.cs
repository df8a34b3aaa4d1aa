/*
 * Opens a TCP socket to an MQ server, either directly or through a configured proxy, and then runs
 * a reader and a writer over that one network stream. The constructor picks the socket's address
 * family by resolving the host it will actually dial. Start connects, performs an HTTP CONNECT
 * handshake when the proxy type is HTTP, then starts the reader and then the writer. Each failure
 * in Start is logged and posted as an event to this server's listener instead of being thrown, and
 * Start returns at once so later steps don't run. Stop shuts down the reader, the writer and the
 * socket.
 */
using Allemex.Core.Logger;
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Event;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Allemex.MQ.Connection
{
    class TCPConnection : AbstractConnection
    {
        /// <summary>
        /// Assigned once in the constructor. After Stop closes it, this connection cannot connect
        /// again, because a closed TcpClient cannot be reused; a new TCPConnection is needed.
        /// </summary>
        private readonly TcpClient _client;

        /// <summary>
        /// Stays null when no proxy is passed or the passed proxy is disabled. Start and
        /// LinkHTTPProxy test this field to choose the direct or the proxy path.
        /// </summary>
        private readonly ProxyServerInfo _proxyServerInfo;

        /// <summary>
        /// TcpClient.Connected reflects the result of the last socket operation. It can still read
        /// true after the peer has gone away, until a read or write fails.
        /// </summary>
        internal bool IsConnected { get { return _client.Connected; } }

        internal TCPConnection(ServerInfo serverInfo, MQContext context, ProxyServerInfo proxyServerInfo = null)
        {
            this._serverInfo = serverInfo;

            this._context = context;

           
            // The socket family follows the target host for a direct connection and the proxy
            // host when a proxy is used. Unknown, from an empty host or a
            // failed lookup, falls back to the default client.
            var addressType = GetAddressFamily(serverInfo.SubHost);

            // Direct path: a missing or disabled proxy means the socket family comes from the
            // target host resolved just above.
            if (proxyServerInfo == null || !proxyServerInfo.IsEnable())
            {

               
                if (addressType == AddressFamily.InterNetworkV6)
                {
                    this._client = new TcpClient(AddressFamily.InterNetworkV6);
                }
                else
                {
                    this._client = new TcpClient();
                }

                
            }
            else
            {
                if (proxyServerInfo == null)
                {
                    MQLogHelper.Debug($"[proxy]---->空--->[Conn Name]:{_serverInfo.ServerName}");
                }
                else
                {
                    MQLogHelper.Debug($"[proxy]---->有--->[Conn Name]:{_serverInfo.ServerName}");
                    MQLogHelper.Debug($"[proxy]--------->[Conn Name]{_serverInfo.ServerName},enable:{proxyServerInfo.Enable.ToString()}");
                    MQLogHelper.Debug($"[proxy]--------->[Conn Name]{_serverInfo.ServerName},userid:{proxyServerInfo.UserId}");
                    MQLogHelper.Debug($"[proxy]--------->[Conn Name]{_serverInfo.ServerName},password:******");
                    MQLogHelper.Debug($"[proxy]--------->[Conn Name]{_serverInfo.ServerName},Host:{proxyServerInfo.Host}");
                    MQLogHelper.Debug($"[proxy]--------->[Conn Name]{_serverInfo.ServerName},Port:{proxyServerInfo.Port}");
                    MQLogHelper.Debug($"[proxy]--------->[Conn Name]{_serverInfo.ServerName}");

                }
                // On the proxy path the field is stored and the family is taken from the proxy
                // host, because that is the address the socket dials.
                this._proxyServerInfo = proxyServerInfo;

                if (GetAddressFamily(proxyServerInfo.Host) == AddressFamily.InterNetworkV6)
                {
                    this._client = new TcpClient(AddressFamily.InterNetworkV6);
                }
                else
                {
                    this._client = new TcpClient();
                }

            }



            // Disables Nagle's algorithm so small writes go out at once instead of waiting to be
            // merged with later data.
            _client.NoDelay = true;
        }

        #region ILifeCycle 接口

        /// <summary>
        /// 连接建立                   
        /// </summary>
        public override void Start()
        {

                //带数据流令牌的socket连接

                try
                {

                    //连接正式MQ

                    if (_proxyServerInfo == null || !_proxyServerInfo.IsEnable())
                    {
                        MQLogHelper.Debug($"启动connect---->正式,ServerName:{_serverInfo.ServerName}");
                        // A non-numeric port makes Convert.ToInt32 throw FormatException, which
                        // the catch below reports as CONNECT_FAIL.
                        _client.Connect(_serverInfo.SubHost, Convert.ToInt32(_serverInfo.Port));

                    }
                    else
                    {
                        MQLogHelper.Debug($"启动connect---->proxy,ServerName:{_serverInfo.ServerName},Host:{_serverInfo.SubHost},Port:{_serverInfo.Port}");
                        // The socket first reaches the proxy; the MQ host and port travel only
                        // inside the HTTP CONNECT request.
                        _client.Connect(_proxyServerInfo.Host, Convert.ToInt32(_proxyServerInfo.Port));

                        
                        // Only HTTP performs a handshake. HTTPS, SOCKS5 and any unlisted ConnType
                        // leave the socket connected to the proxy with nothing sent.
                        switch (_proxyServerInfo.ConnType)
                        {

                            case "HTTP":
                                {

                                    if (!LinkHTTPProxy(_serverInfo.SubHost, Convert.ToInt32(_serverInfo.Port)))
                                    {

                                        // Thrown so that the shared catch reports CONNECT_FAIL and
                                        // the reader and writer are never started.
                                        throw new Core.Ex.PlatformException("proxy-->http 代理连接失败");

                                    }

                                    break;

                                }

                            case "HTTPS":
                                {
                                    break;
                                }
                            case "SOCKS5":
                                {
                                    break;
                                }


                        }

                    }


                    MQLogHelper.Debug($"connect结束->ServerName:{_serverInfo.ServerName}");


                }
                catch (Exception ex)
                {
                    // Any connect or handshake failure ends Start here. The listener for this
                    // server name receives CONNECT_FAIL, which EventListerner turns into an
                    // OnReconnect callback.
                    MQLogHelper.Error($"{_serverInfo.ServerName}连接MQ服务器->失败", ex);
                    //收到事件
                    _context.GetEventListerner(_serverInfo.ServerName).AddEvent(MQEventType.CONNECT_FAIL);

                  
                    return;

                }


                //建立数据读取线程
                try
                {
                    MQLogHelper.Debug($"启动读...TCPStreamReader:{_serverInfo.ServerName}");
                    // The reader and the writer share this client's single NetworkStream. The
                    // reader starts first; if it fails, the writer is never created and GetWriter
                    // keeps returning null.
                    _streamReaderInstance = new TCPStreamReader(_client.GetStream(), this._context, _serverInfo);
                    _streamReaderInstance.Start();
                    MQLogHelper.Debug($"启动读...TCPStreamReader---->end--->{_serverInfo.ServerName}");


                }
                catch (Exception ex)
                {
                    MQLogHelper.Error($"{_serverInfo.ServerName}启动TCPStreamReader线程->失败", ex);
                    _context.GetEventListerner(_serverInfo.ServerName).AddEvent(MQEventType.START_READER_FAIL);
                    return;
                }

                //建立数据发送线程
                try
                {
                    MQLogHelper.Debug($"启动写...TCPStreamWriter->{_serverInfo.ServerName}");
                    // If the writer fails, the reader that is already running stays in place, and
                    // Stop still shuts it down because its field is set.
                    _streamWriterInstance = new TCPStreamWriter(_client.GetStream(), this._context, _serverInfo);
                    _streamWriterInstance.Start();
                    MQLogHelper.Debug($"启动写...TCPStreamWriter---->end->{_serverInfo.ServerName}");

                }
                catch (Exception ex)
                {
                    MQLogHelper.Error($"{_serverInfo.ServerName}启动TCPStreamWriter线程->失败", ex);
                    _context.GetEventListerner(_serverInfo.ServerName).AddEvent(MQEventType.START_WRITER_FAIL);
                    return;


                }

             
            
        }

        /// <summary>
        /// 连接关闭
        /// </summary>
        public override void Stop()
        {

            // The null-conditional calls cover a Start that returned early. The reader and writer
            // are stopped before the socket is closed under them.
            _streamReaderInstance?.Stop();

            _streamWriterInstance?.Stop();


            _client?.Close();

        }


        #endregion


        #region HTTP代理连接

        /// <summary>
        /// 通过HTTP代理建立到目标地址的隧道
        /// </summary>
        private bool LinkHTTPProxy(string targetHost, int targetPort)
        {
            try
            {

                MQLogHelper.Debug($"[proxy]--->{this._serverInfo.ServerName}=>socket Timeout设置10分钟");

                // 600000 ms is 10 minutes. The timeout is set on the socket itself, so it also
                // bounds every later synchronous read on this connection, not only the proxy
                // reply.
                this._client.ReceiveTimeout = 600000;

                if (!_proxyServerInfo.IsEnable())
                {

                    _client.Connect(_serverInfo.SubHost, Convert.ToInt32(_serverInfo.Port));

                    return true;

                }
                else
                {

                    string connstr;

                    // Credentials are sent only when both the user id and the password are
                    // non-blank. If either is blank, the request has no Proxy-Authorization
                    // header.
                    if (string.IsNullOrWhiteSpace(_proxyServerInfo.UserId) || string.IsNullOrWhiteSpace(_proxyServerInfo.Password))
                    {
                        // Example: target h and port 9876 give the request line CONNECT h:9876
                        // HTTP/1.1, a Host header of h:9876, and a blank line that ends the
                        // headers.
                        connstr = $"CONNECT {targetHost}:{targetPort} HTTP/1.1\r\n" +
                                       $"Host: {targetHost}:{targetPort}\r\n" +
                                       $"Proxy-Connection: keep-alive\r\n" +
                                       $"User-Agent: MQService\r\n\r\n";
                    }
                    else
                    {
                        string userPwd = $"{_proxyServerInfo.UserId}:{_proxyServerInfo.Password}";

                        // The header value is the Basic scheme followed by the Base64 of
                        // "user:password". Encoding.Default depends on the machine's code page, so
                        // non-ASCII credentials can encode differently across hosts.
                        string proxyAuthorization = "Basic " + Convert.ToBase64String(Encoding.Default.GetBytes(userPwd));

                        connstr = $"CONNECT {targetHost}:{targetPort} HTTP/1.1\r\n" +
                                       $"Host: {targetHost}:{targetPort}\r\n" +
                                       $"Proxy-Authorization: {proxyAuthorization}\r\n" +
                                       $"Proxy-Connection: keep-alive\r\n" +
                                       $"User-Agent: MXService\r\n\r\n";
                    }

                    MQLogHelper.Debug($"[proxy]--{this._serverInfo.ServerName}->websocket request=>http请求:CONNECT {targetHost}:{targetPort}");

                    NetworkStream networkStream = this._client.GetStream();

                    byte[] connectBytes = Encoding.Default.GetBytes(connstr);

                    networkStream.Write(connectBytes, 0, connectBytes.Length);

                    // 必须要flush  
                    networkStream.Flush();


                    byte[] bytes = new byte[256];

                    // One read of at most 256 bytes is taken as the whole proxy reply. A 0-byte
                    // read, when the proxy closes the connection, gives an empty string that fails
                    // the status check below.
                    int readLength = this._client.GetStream().Read(bytes, 0, bytes.Length);

                    string result = Encoding.ASCII.GetString(bytes, 0, readLength);


                    MQLogHelper.Debug($"[proxy]--{this._serverInfo.ServerName}->websocket response=>http返回:{result}");

                    // Any HTTP/1.x status line with code 200 counts as success, whatever the
                    // reason phrase.
                    string[] statusParts = result.Split(new[] { ' ' }, 3);
                    // Example: "HTTP/1.1 200 Connection established" splits into HTTP/1.1, 200 and
                    // the remaining text, and passes. "HTTP/1.0 407 Proxy Authentication Required"
                    // fails on the status code.
                    if (statusParts.Length >= 2 && statusParts[0].StartsWith("HTTP/1.") && statusParts[1] == "200")
                    {
                        return true;

                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                // A timeout or socket error is logged and turned into false, so Start throws its
                // platform exception and CONNECT_FAIL follows.
                MQLogHelper.Debug(ex.ToString());
                return false;

            }
            finally
            {

                MQLogHelper.Debug($"[proxy]--执行完成->{this._serverInfo.ServerName}");

            }


        }
        #endregion



        /// <summary>
        /// Picks the socket family for a host: InterNetworkV6 if any resolved address is IPv6,
        /// Unknown when the host is blank or the lookup throws, and InterNetwork otherwise.
        /// Example: a host that resolves to one IPv4 and one IPv6 address gives InterNetworkV6. The
        /// DNS lookup blocks the calling constructor.
        /// </summary>
        AddressFamily GetAddressFamily(string host)
        {

          


            AddressFamily addressFamily = AddressFamily.InterNetwork;

            try
            {

                if (string.IsNullOrWhiteSpace(host))
                {
                    addressFamily = AddressFamily.Unknown;

                    LogHelper.Info("MQ主地址配置为空");


                }
                else
                {
                    IPAddress[] ips = Dns.GetHostAddresses(host);
                    // An empty lookup result keeps the InterNetwork default.
                    if (ips != null && ips.Count() > 0)
                    {
                        if (ips.Any(o => o.AddressFamily == AddressFamily.InterNetworkV6))
                        {
                            addressFamily = AddressFamily.InterNetworkV6;
                        }
                    }

                }


            }
            catch (Exception ex)
            {
                addressFamily = AddressFamily.Unknown;
                LogHelper.Error("MQIP地址查找失败", ex);
            }

            return addressFamily;
        }
	}
}
