/*
 * Starts the MqServer executable on a free loopback port, points the client's server settings at
 * it and starts the MQ client singleton; tests then push lines through the server's standard input
 * and watch what handlers receive. The order is fixed: the settings file is written to a temp
 * folder first, the resource manager is initialised from that folder next, and the client starts
 * last. Two nested TCP helpers can sit between client and server: a relay on the K-line connection
 * that can mute or split replies, and an HTTP CONNECT proxy that checks Basic credentials. Both
 * helpers move bytes with one pump thread per direction.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Allemex.Core.Resource;
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Manager;
using Xunit;

namespace Velritor.Tests.MQ
{
    /// <summary>
    /// Runs the stand-in MQ server (stubs/MqServer) on 127.0.0.1 with a free port, loads the settings and
    /// starts the client as the program does (AllemexResManager.Init, then MQManager.Start as in
    /// MainViewModel.StartMqService). MQManager is a process singleton, so only one class uses this.
    /// KLineQuoteHost goes through a relay that can stop passing the server's replies, so its heartbeats
    /// go unanswered.
    /// </summary>
    public sealed class MqServerFixture : IDisposable
    {
        private readonly Process _server;
        /// <summary>
        /// A unique temp folder serves as the application path, so the edited settings never
        /// overwrite the Config file in the build output; the folder is deleted on Dispose.
        /// </summary>
        private readonly string _appPath = Path.Combine(Path.GetTempPath(), "mq-" + Guid.NewGuid().ToString("N"));

        public int Port { get; }
        public Relay KLineRelay { get; }

        public MqServerFixture()
        {
            string exe = FindServerExe();
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Under Mono the exe runs through the mono command with its quoted path first; in both
            // cases the last argument is 0, and the server reports the port it bound on its first
            // output line.
            _server = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + "0")
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, CreateNoWindow = true
            });
            string first = _server.StandardOutput.ReadLine() ?? "";
            // The port is the text after the last colon, e.g. a line ending in :50123 gives 50123;
            // if the server wrote nothing, first is empty and int.Parse throws.
            Port = int.Parse(first.Substring(first.LastIndexOf(':') + 1));
            // Remaining output is drained in the background without awaiting, so a full output
            // pipe cannot stall the server.
            _server.StandardOutput.ReadToEndAsync();
            KLineRelay = new Relay(Port);

            // 程序读取的服务器配置(Config/server.xml)：MQ端口指向替身，心跳和重连间隔缩短
            var xml = new XmlDocument();
            xml.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "server.xml"));
            xml.SelectSingleNode("ServerInfoDoc/MsgHost/Port").InnerText = Port.ToString();
            xml.SelectSingleNode("ServerInfoDoc/MarketQuoteHost/Port").InnerText = Port.ToString();
            // Only the K-line host goes through the relay; the message and market quote hosts use
            // the server port directly.
            xml.SelectSingleNode("ServerInfoDoc/KLineQuoteHost/Port").InnerText = KLineRelay.Port.ToString();
            xml.SelectSingleNode("ServerInfoDoc/TcpProperty/RetryCount").InnerText = "5";
            xml.SelectSingleNode("ServerInfoDoc/TcpProperty/HeartbeatTimes").InnerText = "2";
            xml.SelectSingleNode("ServerInfoDoc/TcpProperty/HeartbeatPeriod").InnerText = "200";
            xml.SelectSingleNode("ServerInfoDoc/TcpProperty/ReconnectWaitTime").InnerText = "100";
            Directory.CreateDirectory(Path.Combine(_appPath, "Config"));
            xml.Save(Path.Combine(_appPath, "Config", "server.xml"));
            // Init comes after the save because it is given the folder that holds the edited file.
            AllemexResManager.Instance.Init(_appPath);
            // 二级域名本由密钥交换(P1030C013)返回，此处为本机
            ServerManager.Instance.PutServerSubHost("127.0.0.1");

            MQContext mqContext = new MQContext();
            mqContext.ClientId = "tester";
            mqContext.SessionId = "session";
            mqContext.MultiTenancyId = "CN000";
            MQManager.Instance.Start(mqContext);
        }

        /// <summary>Sends a "topic body" line to the stand-in, which pushes it to the topic's subscribers.</summary>
        public void Push(string topic, string body)
        {
            _server.StandardInput.WriteLine(topic + " " + body);
            _server.StandardInput.Flush();
        }

        /// <summary>
        /// Pushes until the handler takes that message: the server passes it on only once the client's
        /// (re)subscription has reached it. False when it did not come within 15 s.
        /// </summary>
        public bool PushUntilTaken(string topic, string body, BlockingCollection<string> received)
        {
            string msg;
            // Each round pushes again and waits up to 300 ms, so at most about 50 pushes fit in 15
            // s, and copies from earlier rounds may still arrive later; a taken message that
            // differs from the exact topic and body text is dropped.
            for (DateTime deadline = DateTime.Now.AddSeconds(15); DateTime.Now < deadline; )
            {
                Push(topic, body);
                if (received.TryTake(out msg, TimeSpan.FromMilliseconds(300)) && msg == topic + " " + body)
                {
                    return true;
                }
            }
            return false;
        }

        public void Dispose()
        {
            // The client is stopped before the relay and server go. Kill throws
            // InvalidOperationException once the process has exited, and a folder still in use
            // gives IOException; both are ignored.
            MQManager.Instance.Stop();
            KLineRelay.Dispose();
            try { _server.Kill(); } catch (InvalidOperationException) { }
            try { Directory.Delete(_appPath, true); } catch (IOException) { }
        }

        private static string FindServerExe()
        {
            // Walks up from the output folder through each parent, so the server is found from any
            // depth below the folder holding stubs; only the Debug build path is tried.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string exe = Path.Combine(dir.FullName, "stubs", "MqServer", "bin", "Debug", "MqServer.exe");
                if (File.Exists(exe))
                {
                    return exe;
                }
            }
            throw new FileNotFoundException("build stubs/MqServer first", "MqServer.exe");
        }

        /// <summary>Collects what a MsgHandler receives.</summary>
        public static BlockingCollection<string> Collect(MsgHandler handler)
        {
            var received = new BlockingCollection<string>();
            // Each message is stored as topic and data joined by one space, the form that
            // PushUntilTaken compares with; traceId is dropped.
            handler.OnMsg += (traceId, topic, data) => received.Add(topic + " " + data);
            return received;
        }

        /// <summary>
        /// TCP relay to the stand-in; Mute drops the server's frames on the current connection, Split sends the
        /// first two bytes of each chunk from the server alone, so a frame's 4-byte length arrives in two reads.
        /// </summary>
        public sealed class Relay : IDisposable
        {
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// An array lets a pump thread and Mute share one flag by reference; each accepted
            /// connection gets a new array, so Mute affects only the newest connection and a
            /// reconnect starts unmuted.
            /// </summary>
            private volatile bool[] _muted = new bool[1];
            private int _connections;

            public Relay(int target)
            {
                _listener.Start();
                new Thread(() =>
                {
                    // The accept loop ends only through an exception, such as AcceptTcpClient
                    // failing once Dispose stops the listener.
                    try
                    {
                        while (true)
                        {
                            TcpClient client = _listener.AcceptTcpClient();
                            TcpClient upstream = new TcpClient("127.0.0.1", target);
                            var muted = new bool[1];
                            _muted = muted;
                            Interlocked.Increment(ref _connections);
                            Pump(client, upstream, new bool[1], null);
                            // Only the server-to-client direction gets the connection's mute flag
                            // and the split setting; client-to-server data always passes whole.
                            Pump(upstream, client, muted, this);
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }
            public int Connections { get { return Volatile.Read(ref _connections); } }
            public volatile bool Split;
            public void Mute() { _muted[0] = true; }
            public void Dispose() { _listener.Stop(); }

            internal static void Pump(TcpClient from, TcpClient to, bool[] muted, Relay splitter)
            {
                new Thread(() =>
                {
                    var buffer = new byte[8192];
                    try
                    {
                        int n;
                        while ((n = from.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                        {
                            // Muted data is still read and then discarded, so the connection stays
                            // open while the client receives nothing.
                            if (muted[0]) continue;
                            // Splitting needs more than two bytes in a read: a 10-byte read goes
                            // out as 2 bytes, a 20 ms pause, then 8 bytes.
                            if (splitter != null && splitter.Split && n > 2)
                            {
                                to.GetStream().Write(buffer, 0, 2);
                                Thread.Sleep(20);
                                to.GetStream().Write(buffer, 2, n - 2);
                            }
                            else to.GetStream().Write(buffer, 0, n);
                        }
                    }
                    catch (Exception) { }
                    // When one side ends or fails, both sockets close, which also ends the pump
                    // running the other way.
                    from.Close();
                    to.Close();
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// HTTP CONNECT proxy on 127.0.0.1: wants Basic credentials (else 407) and, after a delay, answers
        /// "HTTP/1.0 200 OK" and passes the tunnel through.
        /// </summary>
        public sealed class HttpProxy : IDisposable
        {
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            private int _tunnels;

            public HttpProxy(string user, string password, int delayMs)
            {
                // The credential header is matched with the CRLF before and after it, so it must
                // appear as a whole header line.
                string auth = "\r\nProxy-Authorization: Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(user + ":" + password)) + "\r\n";
                _listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            TcpClient client = _listener.AcceptTcpClient();
                            var head = new StringBuilder();
                            // Reads one byte at a time up to the blank line that ends the headers,
                            // or to end of stream, so no tunnel data after the headers is
                            // consumed.
                            for (int b; !head.ToString().EndsWith("\r\n\r\n") && (b = client.GetStream().ReadByte()) >= 0;)
                            {
                                head.Append((char)b);
                            }
                            if (head.ToString().IndexOf(auth, StringComparison.Ordinal) < 0)
                            {
                                // A request without the exact credentials gets 407 and is closed,
                                // and the next connection is then awaited.
                                Answer(client, "HTTP/1.1 407 Proxy Authentication Required\r\n\r\n");
                                client.Close();
                                continue;
                            }
                            // The target is the second space-separated token split at its colon,
                            // e.g. CONNECT host:443 HTTP/1.1 gives host and 443.
                            string[] target = head.ToString().Split(' ')[1].Split(':');
                            Thread.Sleep(delayMs);
                            TcpClient upstream = new TcpClient(target[0], int.Parse(target[1]));
                            // The 200 reply goes out only after the delay and after the upstream
                            // connection is open.
                            Answer(client, "HTTP/1.0 200 OK\r\n\r\n");
                            Interlocked.Increment(ref _tunnels);
                            Relay.Pump(client, upstream, new bool[1], null);
                            Relay.Pump(upstream, client, new bool[1], null);
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }
            public int Tunnels { get { return Volatile.Read(ref _tunnels); } }
            public void Dispose() { _listener.Stop(); }

            private static void Answer(TcpClient client, string text)
            {
                byte[] bytes = Encoding.ASCII.GetBytes(text);
                client.GetStream().Write(bytes, 0, bytes.Length);
            }
        }
    }
}
