/*
 * A background thread reads length-prefixed packets from a network stream and queues each body,
 * and Read hands them out in arrival order, blocking until one exists. Each frame is a 4-byte
 * big-endian length followed by that many body bytes. Start must run before Read can return
 * anything. On a bad length or any read error, the loop reports an event to the listener
 * registered under the server's name and then ends for good.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Allemex.Core.Logger;
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Event;

namespace Allemex.MQ.Connection
{
    internal class TCPStreamReader : IReader, ILifeCycle
    {
        protected NetworkStream _networkStream;
        protected Queue _recvQueue;
        protected Thread _recvThread;
        /// <summary>
        /// Set once per queued packet so a blocked Read wakes. Being auto-reset, each Set releases
        /// a single waiter.
        /// </summary>
        protected AutoResetEvent _autoResetEvent;
        private MQContext _context;
        private ServerInfo _serverInfo;

        internal TCPStreamReader(NetworkStream stream, MQContext context, ServerInfo serverInfo)
        {
            _autoResetEvent = new AutoResetEvent(false);
            _context = context;
            _networkStream = stream;
            _serverInfo = serverInfo;
            // Synchronized because the read thread enqueues while caller threads dequeue.
            _recvQueue = Queue.Synchronized(new Queue());
        }

        public void Start()
        {
            _recvThread = new Thread(ReadLoop);
            _recvThread.IsBackground = true;
            _recvThread.Start();
        }
        /// <summary>
        /// Any packets still queued are discarded.
        /// </summary>
        public void Stop()
        {
            _recvThread?.Abort();
            _networkStream?.Dispose();
            _recvQueue?.Clear();
        }

        private void ReadLoop()
        {
            MQLogHelper.Debug($"{_serverInfo.ServerName}读data消息线程已启动");
            while (true)
            {
                try
                {
                    //首先读4个字节表示整个包体长度
                    byte[] lenBytes = new byte[4];
                    int lenRead = 0;
                    while (lenRead < lenBytes.Length)
                    {
                        int n = _networkStream.Read(lenBytes, lenRead, lenBytes.Length - lenRead);
                        if (n <= 0)
                        {
                            throw new IOException("Connection closed before the packet length was fully read");
                        }
                        lenRead += n;
                    }
                    // The length arrives big-endian, and reversing suits BitConverter on a
                    // little-endian machine: wire bytes 00 00 01 00 become a body length of 256.
                    Array.Reverse(lenBytes);

                    var bodyLen = BitConverter.ToInt32(lenBytes, 0);
                    // A zero or negative length reports READ_WRONG_DATA and ends the loop, so
                    // nothing more is read from this stream.
                    if (bodyLen <= 0)
                    {//报文长度不大于0连接出错，退出线程
                        MQLogHelper.Error($"{_serverInfo.ServerName}读data消息线程读取到长度为{bodyLen}的数据包");
                        _context.GetEventListerner(_serverInfo.ServerName).AddEvent(MQEventType.READ_WRONG_DATA);
                        break;
                    }

                    MemoryStream ms = new MemoryStream();
                    // The body is read in chunks of at most 1024 bytes, and the last chunk is
                    // shrunk so no bytes of the next frame are consumed. For bodyLen 2500 with
                    // full reads, the chunks are 1024, 1024, then 452, since 2048 + 1024 > 2500.
                    int onceReadLen = 1024;
                    byte[] oncdBytes = new byte[onceReadLen];
                    int readCount = 0;
                    // A body of, say, 300 bytes is requested in one 300-byte read.
                    if (bodyLen < onceReadLen)
                    {
                        onceReadLen = bodyLen;
                    }
                    // A read may return fewer bytes than asked, so the loop keeps going until
                    // readCount reaches bodyLen.
                    while (readCount < bodyLen)
                    {
                        oncdBytes = new byte[onceReadLen];
                        int count = _networkStream.Read(oncdBytes, 0, onceReadLen);
                        if (count <= 0)
                        {
                            throw new IOException("Connection closed before the packet body was fully read");
                        }
                        ms.Write(oncdBytes, 0, count);
                        readCount += count;
                        if (readCount + onceReadLen > bodyLen)
                        {
                            onceReadLen = bodyLen - readCount;
                        }
                    }
                    // The queued array holds only the body, without the 4-byte length.
                    _recvQueue.Enqueue(ms.ToArray());
                    ms.Close();
                }
                catch (Exception e)
                {
                    // Any exception, including a stream closed mid-frame, reports READ_FAIL and
                    // ends the loop.
                    MQLogHelper.Error($"{_serverInfo.ServerName}读data消息时异常" + e);
                    _context.GetEventListerner(_serverInfo.ServerName).AddEvent(MQEventType.READ_FAIL);
                    break;
                }
                _autoResetEvent.Set();
            }
        }


        /// <summary>
        /// Checks the queue before waiting, so packets queued before the call are returned at once.
        /// Once the read loop has ended, only packets already queued come back, and after them this
        /// call keeps waiting.
        /// </summary>
        public byte[] Read()
        {
            while (true)
            {
                if (_recvQueue.Count > 0)
                {
                    return (byte[])_recvQueue.Dequeue();
                }
                _autoResetEvent.WaitOne();
            }
        }


    }
}
