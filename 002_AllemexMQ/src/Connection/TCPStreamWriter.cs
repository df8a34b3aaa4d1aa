/*
 * Callers queue byte arrays with Write, and a background thread sends them on the network stream
 * in first-in, first-out order, so Write itself never waits on the network. Start must be called
 * before queued data is sent. Send failures are reported as WRITE_FAIL to the listener registered
 * under the server's name, and the loop goes on to the next item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using Allemex.MQ.Connection.Interface;
using System.Threading;
using Allemex.MQ.Comm;
using Allemex.MQ.Event;
using Allemex.Core.Server;
using Allemex.Core.Logger;

namespace Allemex.MQ.Connection
{
    internal class TCPStreamWriter : IWriter, ILifeCycle
    {
        private NetworkStream _networkStream;
        protected Queue _writeQueue;
        private Thread _writeThread;
        private AutoResetEvent _autoResetEvent;
        private MQContext _context;
        private ServerInfo _serverInfo;


        internal TCPStreamWriter(NetworkStream stream, MQContext context, ServerInfo serverInfo)
        {
            _autoResetEvent = new AutoResetEvent(false);
            _networkStream = stream;
            _writeQueue = Queue.Synchronized(new Queue());
            _serverInfo = serverInfo;
            _context = context;
        }

        public void Write(byte[] data)
        {
            // Null data is ignored.
            if (data != null)
            {
                _writeQueue.Enqueue(data);
                // If the loop is busy sending, the signal stays set, so its next WaitOne returns
                // at once and the new item is not stranded.
                _autoResetEvent.Set();
            }
        }

        public void Start()
        {
            _writeThread = new Thread(this.WriteLoop);
            _writeThread.IsBackground = true;
            _writeThread.Start();
        }
        /// <summary>
        /// Data still queued and not yet sent is discarded.
        /// </summary>
        public void Stop()
        {
            _writeThread?.Abort();
            _networkStream?.Dispose();
            _writeQueue?.Clear();
        }

        private void WriteLoop()
        {
            MQLogHelper.Debug($"{_serverInfo.ServerName}处理数据发送线程线程已启动");
            while (true)
            {
                // Drains every queued item before it waits again.
                if (_writeQueue.Count > 0)
                {
                    byte[] sendingData = (byte[])_writeQueue.Dequeue();
                    // When the stream cannot write, the item is dropped with no event raised.
                    if (_networkStream.CanWrite)
                    {
                        try
                        {
                            _networkStream.Write(sendingData, 0, sendingData.Length);
                        }
                        catch (Exception e)
                        {
                            // The failed data is not requeued, and the loop keeps sending later
                            // items.
                            MQLogHelper.Error($"{_serverInfo.ServerName}处理数据发送线程线程在发送时异常" + e);
                            _context.GetEventListerner(_serverInfo.ServerName).AddEvent(MQEventType.WRITE_FAIL);
                        }
                    }
                    continue;
                }
                _autoResetEvent.WaitOne();
            }
        }
    }
}
