/*
 * Keeps one server's MQ connection running and turns its incoming messages into handler callbacks.
 * Start registers an event listener for reconnect and break notices, then launches a background
 * thread that builds the connection and a message processor. The processor's OnRevMessage pushes
 * each MQMessage into a synchronized queue, and the same thread drains that queue into
 * MsgDispatcher. Subscribe, UnSubscribe and MQSynRequest all go through whichever processor that
 * thread has created, so calls made before it exists fail or return null. On reconnect the client
 * stops everything, waits, rebuilds the thread and resubscribes every topic recorded for its
 * server name.
 */
namespace Allemex.MQ.Manager
{

    using System;
    using System.Collections;
    using System.Threading;
    using Allemex.Core.Logger;
    using Allemex.Core.Server;
    using Allemex.MQ.Comm;
    using Allemex.MQ.Connection;
    using Allemex.MQ.Event;
    using Allemex.MQ.Message;


    internal class MQClient : ILifeCycle
    {
        
        /// <summary>
        /// Shared by DispatchMessage, which enqueues from the processor's callback, and the
        /// ProcessClient thread, which dequeues. Queue.Synchronized makes each single call atomic.
        /// </summary>
        private Queue mqMsgs;
        private ServerInfo serverInfo;
        private Thread procClientThread;
        /// <summary>
        /// Set by the ProcessClient thread and read by callers on other threads. OnReconnect clears
        /// it so it can tell when the rebuilt processor is ready.
        /// </summary>
        private AbstractMessageProcessor msgProcess;
        private AbstractConnection clientConnection;
        /// <summary>
        /// Auto-reset signal that wakes ProcessClient after DispatchMessage adds a message. It
        /// resets itself after releasing one wait.
        /// </summary>
        private AutoResetEvent msgInEvent;
        private AutoResetEvent closeEvent;
        private MQContext mqContext;


        /// <summary>
        /// Only prepares the events and the queue; nothing connects until Start.
        /// </summary>
        internal MQClient(ServerInfo serverInfo, MQContext context)
        {
            this.msgInEvent = new AutoResetEvent(false);
            this.closeEvent = new AutoResetEvent(false);
            this.mqMsgs = Queue.Synchronized(new Queue());
            this.serverInfo = serverInfo;
            this.mqContext = context;
        }


        /// <summary>
        ///  启动MQ客户端
        /// </summary>
        public void Start()
        {
            MQLogHelper.Debug(string.Format("正在初始化MQ用户:{0}", this.serverInfo.ServerName));

            MQLogHelper.Debug(string.Format("初始化MQ用户成功,启动业务发布者进程成功:{0}", this.serverInfo.ServerName));
            // A new listener is created on each Start and stored in the context under the server
            // name, with OnReconnect and OnConnBreak attached below.
            EventListerner eventListerner = new EventListerner(this.serverInfo);
            eventListerner.Start();

            MQLogHelper.Debug(string.Format("启动用户事件监听成功:{0}", this.serverInfo.ServerName));
            eventListerner.OnReconnect += OnReconnect;
            eventListerner.OnConnBreak += OnConnBreak;

            this.mqContext.AddEventListerner(this.serverInfo.ServerName, eventListerner);

            //初始化连接
            this.InitConnect();

            MQLogHelper.Debug(string.Format("启动MQ用户成功:{0}", this.serverInfo.ServerName));
        }


        /// <summary>
        ///  连接
        /// </summary>
        private void InitConnect()
        {
            //线程执行
            this.procClientThread = new Thread(new ThreadStart(this.ProcessClient));
            // Background, so this endless loop does not keep the process alive on exit.
            this.procClientThread.IsBackground = true;
            this.procClientThread.Start();
        }


        /// <summary>
        ///  重新连接并重新订阅
        /// </summary>
        /// <param name="serverName"></param>
        private void OnReconnect(string serverName)
        {
            // Notices for other server names are ignored.
            if (!this.serverInfo.ServerName.Equals(serverName))
            {
                return;
            }

            //停止MQ
            this.Stop();

            //开始重连MQ
            Thread.Sleep(ServerManager.Instance.TcpProperty.ReconnectWaitTime);

            //清除事件监听
            this.mqContext.GetEventListerner(this.serverInfo.ServerName).ClearEvent();

            //连接
            this.msgProcess = null;
            // Starts a fresh thread, which replaces clientConnection and msgProcess. msgProcess
            // was nulled first so that the wait loop below sees only the new processor.
            this.InitConnect();

            // Waits until ProcessClient has created the new msgProcess; ReSubscribe does
            // nothing useful while msgProcess is null or stale.
            while (Volatile.Read(ref this.msgProcess) == null && this.procClientThread.IsAlive)
            {
                Thread.Sleep(500);
            }

            // If the thread died before creating a processor, every retry in ReSubscribe finds
            // msgProcess null and the failure is logged.
            this.ReSubscribe();
        }


        /// <summary>
        ///  连接已经断开
        /// </summary>
        /// <param name="serverName"></param>
        private void OnConnBreak(string serverName)
        {
            // Unlike OnReconnect, this stops the client and does not restart it.
            if (!this.serverInfo.ServerName.Equals(serverName))
            {
                return;
            }

            //停止MQ
            this.Stop();

            // Only the market-quote server raises the market-quote break notice; other servers
            // stop without telling the context.
            if (this.serverInfo.ServerName.Equals(ServerTypeEnum.MarketQuoteHost.ToString()))
            {
                //通知连接断开
                this.mqContext.MarketQuoteConnBreakNotify();
            }
        }


        /// <summary>
        ///  停止客户端
        /// </summary>
        public void Stop()
        {
            MQLogHelper.Debug(string.Format("开始停止MQ用户:{0}", this.serverInfo.ServerName));

            // The dispatch thread is aborted first so it stops draining, then the processor and
            // connection are stopped. Queued messages that were not yet dispatched are dropped.
            this.procClientThread?.Abort();
            this.msgProcess?.Stop();
            this.clientConnection?.Stop();
            this.mqMsgs?.Clear();

            MQLogHelper.Debug(string.Format("已停止MQ用户:{0}", this.serverInfo.ServerName));
        }


        /// <summary>
        ///  客户端订阅
        /// </summary>
        /// <param name="mqTopic"></param>
        internal MsgHandler Subscribe(Allemex.MQ.Topic.MQTopic mqTopic)
        {
            // Makes up to RetryCount attempts, 200 ms apart. A null processor counts as a failed
            // attempt, and a RetryCount of zero or less means no attempt and a null result.
            for (int i = 0; i < ServerManager.Instance.TcpProperty.RetryCount; i++)
            {
                if (this.msgProcess?.Subscribe(mqTopic) == true)
                {
                    // The handler is registered only after the server accepted the subscription,
                    // and it is added for every real topic in mqTopic.
                    return MsgDispatcher.CreateMsgHandler(mqTopic);
                }

                Thread.Sleep(200);
            }

            MQLogHelper.Error(string.Format("服务名:{0} 订阅主题失败,需要订阅的主题:{1}", this.serverInfo.ServerName, string.Join(",", mqTopic.TopicRealName)));

            return null;
        }


        /// <summary>
        ///  重新订阅主题
        /// </summary>
        internal void ReSubscribe()
        {
            bool ret = true;

            // Builds one MQTopic from every real topic recorded for this server name, so all of
            // them are re-sent in a single Subscribe. Existing handlers stay registered and no new
            // handler is made.
            Allemex.MQ.Topic.MQTopic mqTopic = MsgDispatcher.GetDispatcherKeys(this.serverInfo.ServerName);

            if (mqTopic == null)
            {
                return;
            }

            MQLogHelper.Debug(string.Format("服务名:{0} 重新订阅主题:{1}", this.serverInfo.ServerName, string.Join(",", mqTopic.TopicRealName)));

            bool realRet = false;
            for (int i = 0; i < ServerManager.Instance.TcpProperty.RetryCount; i++)
            {
                MQLogHelper.Debug(string.Format("服务名:{0} 第{1}开始订阅...", this.serverInfo.ServerName, i + 1));
                if (this.msgProcess?.Subscribe(mqTopic) == true)
                {
                    MQLogHelper.Debug(string.Format("服务名:{0} 第{1}次成功订阅...", this.serverInfo.ServerName, i + 1));
                    realRet = true;
                    break;
                }

                Thread.Sleep(300);
            }

            ret = ret && realRet;

            if (!ret)
            {
                MQLogHelper.Debug(string.Format("服务名:{0} 重新订阅主题失败,请尝试重新登录...", this.serverInfo.ServerName));
            }
        }


        /// <summary>
        ///  取消订阅主题
        /// </summary>
        /// <param name="mqTopic"></param>
        /// <param name="msgHandler"></param>
        internal void UnSubscribe(Allemex.MQ.Topic.MQTopic mqTopic, MsgHandler msgHandler)
        {
            for (int i = 0; i < ServerManager.Instance.TcpProperty.RetryCount; i++)
            {
                // The handler is removed only after the server confirms. On failure it stays in
                // the dispatcher lists.
                if (this.msgProcess?.UnSubscribe(mqTopic) == true)
                {
                    MsgDispatcher.RemoveMsgHandler(mqTopic, msgHandler);
                    return;
                }

                Thread.Sleep(200);
            }

            MQLogHelper.Error(string.Format("服务名:{0} 订阅主题失败,需要订阅的主题:{1}", this.serverInfo.ServerName, string.Join(",", mqTopic.TopicRealName)));
        }


        /// <summary>
        ///  MQ的Ping
        /// </summary>
        /// <param name="topics"></param>
        /// <param name="bodyString"></param>
        /// <param name="mqTopic"></param>
        internal string MQSynRequest(string[] topics, string bodyString, Allemex.MQ.Topic.MQTopic mqTopic)
        {
            // Returns null when no processor has been created yet.
            return this.msgProcess?.MQSynRequest(topics, bodyString, mqTopic);
        }


        /// <summary>
        ///  主线程中实现接收到的消息
        /// </summary>
        private void ProcessClient()
        {
            MQLogHelper.Debug(string.Format("创建MQ用户连接,服务名:{0}", this.serverInfo.ServerName));

            //连接MQ
            this.clientConnection = ConnectionFactory.CreateConnection(this.serverInfo, this.mqContext);
            // The connection and processor are built on this background thread, so Start returns
            // without waiting for the connection.
            this.clientConnection.Start();

            //处理消息接收
            this.msgProcess = new SvcMessageProcessor(this.serverInfo, this.mqContext, this.clientConnection.GetReader(), this.clientConnection.GetWriter());
            this.msgProcess.Start();
            // From here on, each received message passes through DispatchMessage into mqMsgs.
            this.msgProcess.OnRevMessage += DispatchMessage;

            MQLogHelper.Debug(string.Format("创建MQ用户连接成功,服务名:{0}", this.serverInfo.ServerName));

            // Drains one message per pass and blocks only when the queue is empty. Because
            // DispatchMessage enqueues before it signals, a message that arrives between the Count
            // check and WaitOne leaves the event set, so WaitOne returns at once. Example: two
            // messages arrive while one is being dispatched; their two Sets collapse into one
            // signal, yet the Count check still takes both.
            while (true)
            {
                if (this.mqMsgs.Count > 0)
                {
                    MQMessage mqMsg = (MQMessage)this.mqMsgs.Dequeue();
                    MsgDispatcher.Dispatcher(mqMsg.MsgTraceId, mqMsg.Topic, mqMsg.Body);
                }
                else
                {
                    this.msgInEvent.WaitOne();
                }
            }
        }


        /// <summary>
        ///  分发消息
        /// </summary>
        private void DispatchMessage(MQMessage msg)
        {
            // Enqueue must come before Set. Otherwise the woken loop could see an empty queue and
            // wait again with the message still pending.
            this.mqMsgs.Enqueue(msg);
            this.msgInEvent.Set();
        }

    }


}
