// Stand-in for the MQ server (TCP): speaks the frame protocol of Allemex.MQ's client; holds no data but what stdin sends.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using static MqServer.Server;

namespace MqServer
{
    /// <summary>
    /// Usage: MqServer &lt;port&gt; (0 picks a free port). Listens on 127.0.0.1 only. Each stdin line
    /// "topic body" is pushed to that topic's subscribers and kept as the topic's last body, which
    /// answers synchronous requests for the topic.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: MqServer <port>   (0 = any free port)");
                return 2;
            }
            var server = new Server(port);
            server.Start();
            Console.WriteLine("MqServer listening on 127.0.0.1:" + server.Port);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                int sp = line.IndexOf(' ');
                string topic = sp < 0 ? line.Trim() : line.Substring(0, sp);
                if (topic.Length == 0)
                {
                    continue;
                }
                int count = server.Publish(topic, sp < 0 ? string.Empty : line.Substring(sp + 1));
                Console.WriteLine("push " + topic + " -> " + count + " subscriber(s)");
            }
            // stdin closed: keep serving until the process is ended
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    public class Server
    {
        // Codes of the client's requests
        public const int Heartbeat = 11, Login = 20, Logout = 21, UnSubscribe = 22, Subscribe = 30, SyncRequest = 50;

        private readonly TcpListener _listener;
        private readonly List<Session> _sessions = new List<Session>();
        private readonly ConcurrentDictionary<string, string> _lastBodies = new ConcurrentDictionary<string, string>();
        private int _traceId;

        public Server(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public void Start()
        {
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                var session = new Session(this, client);
                lock (_sessions)
                {
                    _sessions.Add(session);
                }
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }

        internal void Remove(Session session)
        {
            lock (_sessions)
            {
                _sessions.Remove(session);
            }
        }

        internal string LastBody(string topic)
        {
            string body;
            return _lastBodies.TryGetValue(topic, out body) ? body : string.Empty;
        }

        /// <summary>Keeps body as the topic's last body and pushes it to every session subscribed to the topic.</summary>
        public int Publish(string topic, string body)
        {
            _lastBodies[topic] = body;
            Session[] targets;
            lock (_sessions)
            {
                targets = _sessions.Where(s => s.IsSubscribed(topic)).ToArray();
            }
            string traceId = Interlocked.Increment(ref _traceId).ToString();
            foreach (var s in targets)
            {
                s.Send(0, 0, 2, string.Empty, new JObject { ["cmd.topic"] = topic, ["cmd.msgTraceId"] = traceId }, body);
            }
            return targets.Length;
        }
    }

    internal class Session
    {
        private readonly Server _server;
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly HashSet<string> _topics = new HashSet<string>();
        private bool _loggedIn;
        private string _clientId = "?";

        internal Session(Server server, TcpClient client)
        {
            _server = server;
            _client = client;
            _client.NoDelay = true;
            _stream = client.GetStream();
        }

        internal bool IsSubscribed(string topic)
        {
            lock (_topics)
            {
                return _loggedIn && _topics.Contains(topic);
            }
        }

        internal void Run()
        {
            try
            {
                while (true)
                {
                    // Frame: u32be total (4 + header + body) | u32be header length | header JSON | body
                    int total = ReadInt(ReadExactly(4));
                    byte[] frame = ReadExactly(total);
                    int headerLength = ReadInt(frame);
                    var header = JObject.Parse(Encoding.UTF8.GetString(frame, 4, headerLength));
                    string body = Encoding.UTF8.GetString(frame, 4 + headerLength, total - 4 - headerLength);
                    if (!Handle(header, body))
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is ObjectDisposedException))
                {
                    Console.WriteLine("[" + _clientId + "] bad frame: " + e.Message);
                }
            }
            _server.Remove(this);
            _client.Close();
            Console.WriteLine("[" + _clientId + "] disconnected");
        }

        /// <summary>Answers one request; false ends the session.</summary>
        private bool Handle(JObject header, string body)
        {
            int code = (int?)Get(header, "Code") ?? -1;
            int opaque = (int?)Get(header, "Opaque") ?? 0;
            var ext = Get(header, "ExtFields") as JObject ?? new JObject();
            string topicField = (string)Get(ext, "cmd.topic");
            string[] topics = string.IsNullOrEmpty(topicField) ? new string[0] : topicField.Split(',');

            if (code != Login && !_loggedIn)
            {
                Reply(opaque, 1, "not logged in", string.Empty);
                return true;
            }
            switch (code)
            {
                case Login:
                    _clientId = (string)Get(ext, "cmd.clientId") ?? "anonymous";
                    _loggedIn = true;
                    Console.WriteLine("[" + _clientId + "] login");
                    Reply(opaque, 0, string.Empty, string.Empty);
                    return true;
                case Heartbeat:
                    Reply(opaque, 0, string.Empty, string.Empty);
                    return true;
                case Subscribe:
                case UnSubscribe:
                    if (topics.Length == 0)
                    {
                        Reply(opaque, 1, "cmd.topic missing", string.Empty);
                        return true;
                    }
                    lock (_topics)
                    {
                        foreach (string t in topics)
                        {
                            if (code == Subscribe) _topics.Add(t); else _topics.Remove(t);
                        }
                    }
                    Console.WriteLine("[" + _clientId + "] " + (code == Subscribe ? "subscribe " : "unsubscribe ") + topicField);
                    Reply(opaque, 0, string.Empty, string.Empty);
                    return true;
                case SyncRequest:
                    if (topics.Length == 0)
                    {
                        Reply(opaque, 1, "cmd.topic missing", string.Empty);
                        return true;
                    }
                    Console.WriteLine("[" + _clientId + "] request " + topics[0]);
                    Reply(opaque, 0, string.Empty, _server.LastBody(topics[0]));
                    return true;
                case Logout:
                    Console.WriteLine("[" + _clientId + "] logout");
                    Reply(opaque, 0, string.Empty, string.Empty);
                    return false;
                default:
                    Reply(opaque, 1, "unsupported code " + code, string.Empty);
                    return true;
            }
        }

        private void Reply(int opaque, int code, string remark, string body)
        {
            Send(code, opaque, 1, remark, new JObject(), body);
        }

        internal void Send(int code, int opaque, int flag, string remark, JObject ext, string body)
        {
            var header = new JObject
            {
                ["Code"] = code, ["Language"] = "JAVA", ["Version"] = 0, ["Opaque"] = opaque,
                ["Flag"] = flag, ["Remark"] = remark, ["ExtFields"] = ext
            };
            byte[] h = Encoding.UTF8.GetBytes(header.ToString(Newtonsoft.Json.Formatting.None));
            byte[] b = Encoding.UTF8.GetBytes(body ?? string.Empty);
            var frame = new byte[8 + h.Length + b.Length];
            WriteInt(frame, 0, 4 + h.Length + b.Length);
            WriteInt(frame, 4, h.Length);
            h.CopyTo(frame, 8);
            b.CopyTo(frame, 8 + h.Length);
            try
            {
                lock (_stream)
                {
                    _stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("[" + _clientId + "] send failed: " + e.Message);
            }
        }

        private static JToken Get(JObject obj, string name)
        {
            return obj.GetValue(name, StringComparison.OrdinalIgnoreCase);
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    throw new IOException("connection closed");
                }
                read += n;
            }
            return buffer;
        }

        private static int ReadInt(byte[] data)
        {
            return (data[0] << 24) | (data[1] << 16) | (data[2] << 8) | data[3];
        }

        private static void WriteInt(byte[] data, int offset, int value)
        {
            data[offset] = (byte)(value >> 24);
            data[offset + 1] = (byte)(value >> 16);
            data[offset + 2] = (byte)(value >> 8);
            data[offset + 3] = (byte)value;
        }
    }
}
