/*
 * Runs one server connection's message traffic: a background thread reads and dispatches incoming
 * data, login and heartbeat requests go out through CommRequester, and subscribers get pushed
 * messages through the OnRevMessage event. Subclasses supply ReadData and fill the protected
 * reader, writer, encoder, context and server info fields, which Start needs before it is called.
 * Start launches the read thread first, then tries to log in, and starts the heartbeat thread only
 * after a login succeeds. Subscribe, UnSubscribe and MQSynRequest each send a request and reduce
 * the requester's outcome to a bool or a response string, and Stop aborts both threads.
 */
using Allemex.Core.Logger;
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Event;
using Allemex.MQ.Requester;
using Allemex.MQ.Topic;
using System;
using System.Threading;

namespace Allemex.MQ.Message
{
    public abstract class AbstractMessageProcessor : IMessageProcessor, ILifeCycle
    {
        public delegate void OnRevMessageDel(MQMessage message);
        protected IMessageEncoder _messageEncoder;
        protected Thread _readThread;
        protected Thread _heartbreakThread;
        protected IReader _reader;
        protected IWriter _writer;
        protected MQContext _context;
        protected ServerInfo _serverInfo;

        protected abstract void ReadData();

        /// <summary>
        /// Private backing event; the public OnRevMessage accessors forward to it, so only this
        /// class can raise it, through FireOnRevMessageEvent.
        /// </summary>
        event OnRevMessageDel OnRevMessageEvent;
        /// <summary>
        /// 收到订阅消息的时候，执行的事件
        /// </summary>
        public event OnRevMessageDel OnRevMessage
        {
            add
            {
                OnRevMessageEvent += value;
            }
            remove
            {
                OnRevMessageEvent -= value;
            }
        }

        /// <summary>
        /// Wraps the three values in a new MQMessage and invokes the handlers on the calling
        /// thread, which in SvcMessageProcessor is the read thread; with no handlers attached
        /// nothing happens.
        /// </summary>
        protected virtual void FireOnRevMessageEvent(string msgTraceId, string topic, string body)
        {
            var message = new MQMessage()
            {
                MsgTraceId = msgTraceId,
                Topic = topic,
                Body = body,
            };
            OnRevMessageEvent?.Invoke(message);
        }

        public void Start()
        {
            MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}] Start....", _serverInfo.ServerName));
            // Without both ends of the connection nothing is started, not even the read thread.
            if (_reader == null || _writer == null)
            {
                MQLogHelper.Error(String.Format("AbstractMessageProcessor[{0}] Start fail....", _serverInfo.ServerName));
                return;
            }
            MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}] fire ReadData Thread....", _serverInfo.ServerName));
            // The read thread must run before login, because the login result depends on responses
            // that ReadData passes to CommRequester.HandleResponse.
            _readThread = new Thread(this.ReadData);
            _readThread.IsBackground = true;
            _readThread.Start();//先开启读数据线程
            MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}] start request Login....", _serverInfo.ServerName));
            //发送登录请求
            bool loggedIn = false;
            // Login is retried up to RetryCount times with no pause between tries; with RetryCount
            // 3 at most three requests go out, and with 0 the login fails at once.
            for (int i = 0; i < ServerManager.Instance.TcpProperty.RetryCount; i++)
            {
                AbstractRequester loginRequester = CommRequester.Request(_context, _writer, RequestType.Login, _messageEncoder, string.Empty, _serverInfo.ServerName, new MQTopic());
                if (loginRequester.Result)
                {
                    loggedIn = true;
                    break;
                }
            }
            if (!loggedIn)
            {
                MQLogHelper.Error(String.Format("AbstractMessageProcessor[{0}] request login fail....", _serverInfo.ServerName));
                // After a failed login, LOGIN_FAIL is queued on this server's listener and no
                // heartbeat thread starts, but the read thread keeps running.
                _context.GetEventListerner(_serverInfo.ServerName).AddEvent(MQEventType.LOGIN_FAIL);//登录失败
                return;
            }
            MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}] start request login sucess, fire heartbreak hread....", _serverInfo.ServerName));
            //再开启心跳线程
            _heartbreakThread = new Thread(() =>
            {
                // The heartbeat result is ignored and the loop has no exit, so it ends only when
                // Stop aborts the thread.
                while (true)
                {
                    AbstractRequester heartbeatRequester = CommRequester.Request(_context, _writer, RequestType.Heartbeat, _messageEncoder, string.Empty, _serverInfo.ServerName,new MQTopic());
                    Thread.Sleep(ServerManager.Instance.TcpProperty.HeartbeatPeriod);
                }
            });
            _heartbreakThread.IsBackground = true;
            _heartbreakThread.Start();
            MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}] start request login and fire heartbreak hread sucess....", _serverInfo.ServerName));
            MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}] Start sucess...", _serverInfo.ServerName));
        }

        /// <summary>
        /// Either thread can still be null if Start returned early, hence the null-conditional
        /// calls.
        /// </summary>
        public void Stop()
        {
            _readThread?.Abort();
            _heartbreakThread?.Abort();
        }

        public bool Subscribe(MQTopic mqTopic)
        {
            // Up to RetryCount tries, sleeping 100 ms after each failure, including the last; with
            // RetryCount 3 and three failures that adds 300 ms before false comes back. A null
            // requester counts as a failure.
            for (int i = 0; i < ServerManager.Instance.TcpProperty.RetryCount; i++)
            {
                AbstractRequester subRequester = CommRequester.Request(_context, _writer, RequestType.Subscribe, _messageEncoder, string.Empty, _serverInfo.ServerName, mqTopic);
                if (subRequester?.Result == true)
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }

        public bool UnSubscribe(MQTopic mqTopic)
        {
            bool unsubscribed = false;
            // Unlike Subscribe this is a single attempt; a null requester gives false.
            AbstractRequester unsubRequester = CommRequester.Request(_context, _writer, RequestType.UnSubscribe, _messageEncoder, string.Empty, _serverInfo.ServerName, mqTopic);
            if (unsubRequester == null)
            {
                unsubscribed = false;
            }
            else
            {
                unsubscribed = unsubRequester.Result;
            }
            return unsubscribed;
        }

        public string MQSynRequest(string[] topics, string bodyString, MQTopic mqTopic)
        {
            // Stays empty when the requester is null or its Result is false, so the caller gets
            // the same value for a failure and for an empty response.
            string bodyStringRsp = String.Empty;
            MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}]  start MQSynRequest....", _serverInfo.ServerName));
            AbstractRequester request = CommRequester.Request(_context, _writer, RequestType.MQSynRequest, _messageEncoder, bodyString, _serverInfo.ServerName, mqTopic);
            if (request == null)
            {
                MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}]  MQSynRequest Fail....", _serverInfo.ServerName));
            }
            else if (request.Result == true)
            {
                bodyStringRsp = request.Response;
                MQLogHelper.Debug(String.Format("AbstractMessageProcessor[{0}]  MQSynRequest Success, Response is:{1}", _serverInfo.ServerName, bodyStringRsp));
            }
            return bodyStringRsp;
        }
    }
}
