/*
 * Holds the static registries that link real topic names to handlers and to the MQTopic they were
 * first subscribed with. CreateMsgHandler adds a new handler to the list of each real topic.
 * Dispatcher fans an incoming message out to every handler on its topic through the thread pool.
 * RemoveMsgHandler takes a handler out again and forgets a topic once its list is empty.
 * GetDispatcherKeys rebuilds the per-service topic set that MQClient resubscribes after a
 * reconnect. The Hashtables are synchronized per call, while objLock guards changes to, and
 * iteration over, the handler lists.
 */
namespace Allemex.MQ.Manager
{

    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;


    /// <summary>
    /// 这里对MsgHandler通过MQTopic逻辑主题列表实现多次通知
    /// MsgHandler需要提供ReceiveMsg接口,提供消息回调
    /// MQTopic通过添加主题就可以来获取对应服务的消息
    /// </summary>
    internal class MsgDispatcher
    {

        //KEY:真实主题,VALUE:MsgHandler通知列表
        private static Hashtable topicDispatcherMap;

        //KEY:真实主题,VALUE:逻辑主题
        private static Hashtable dispatcherKeys;

        //线程同步锁
        private static readonly object objLock;


        static MsgDispatcher()
        {
            topicDispatcherMap = Hashtable.Synchronized(new Hashtable());
            dispatcherKeys = Hashtable.Synchronized(new Hashtable());
            // One lock covers all handler lists. The synchronized Hashtables guard only their own
            // entries, not the lists stored in them.
            objLock = new object();
        }


        /// <summary>
        ///  创建消息句柄
        /// </summary>
        internal static MsgHandler CreateMsgHandler(Allemex.MQ.Topic.MQTopic mqTopic)
        {
            //创建消息处理句柄
            MsgHandler msgHandler = new MsgHandler();

            List<MsgHandler> msgHandlerList = null;

            //加入AllDispatcherKeys
            AddKeys(mqTopic);

            //加入映射lists
            foreach (string realTopic in mqTopic.TopicRealName)
            {
                // Every real topic gets the same handler instance, so one handler receives
                // messages for all the topics it subscribed. Example: subscribing {A, B} twice
                // gives A and B each a list of two handlers.
                if (topicDispatcherMap.ContainsKey(realTopic))
                {
                    msgHandlerList = (List<MsgHandler>)topicDispatcherMap[realTopic];

                    lock (objLock)
                    {
                        msgHandlerList.Add(msgHandler);
                    }
                }
                else
                {
                    msgHandlerList = new List<MsgHandler>();

                    lock (objLock)
                    {
                        msgHandlerList.Add(msgHandler);
                    }

                    topicDispatcherMap.Add(realTopic, msgHandlerList);
                }
            }

            return msgHandler;
        }


        /// <summary>
        ///  添加保存当前的主题
        /// </summary>
        /// <param name="mqTopic"></param>
        private static void AddKeys(Allemex.MQ.Topic.MQTopic mqTopic)
        {
            foreach (string t in mqTopic.TopicRealName)
            {
                // The first MQTopic registered for a real topic is kept. Later subscriptions to
                // the same topic, even from another logical topic, leave it unchanged.
                if (!dispatcherKeys.ContainsKey(t))
                {
                    dispatcherKeys.Add(t, mqTopic);
                }
            }
        }


        /// <summary>
        ///  获取主题对应的消息句柄
        /// </summary>
        private static List<MsgHandler> GetMsgHandlers(string topicName)
        {
            if (topicDispatcherMap.ContainsKey(topicName))
            {
                return (List<MsgHandler>)topicDispatcherMap[topicName];
            }
            else
            {
                // Unknown topics get an empty list, so Dispatcher does nothing for them.
                return new List<MsgHandler>();
            }
        }

        
        /// <summary>
        ///  分发消息
        /// </summary>
        /// <param name="msgTraceId"></param>
        /// <param name="topic"></param>
        /// <param name="body"></param>
        internal static void Dispatcher(string msgTraceId, string topic, string body)
        {
            List<MsgHandler> msgHandlers = GetMsgHandlers(topic);

            lock (objLock)
            {
                // Each handler runs on a thread-pool thread, so the handlers of one message run in
                // parallel and successive messages can reach the same handler out of order. The
                // lock is held only while queuing, not while ReceiveMsg runs.
                msgHandlers.ForEach(msgHandler =>
                {
                    //并发执行
                    ThreadPool.QueueUserWorkItem(state => msgHandler.ReceiveMsg(msgTraceId, topic, body));
                });
            }
        }


        /// <summary>
        ///  得到某个服务的所有订阅主题
        /// </summary>
        /// <param name="svcName"></param>
        /// <returns></returns>
        internal static Allemex.MQ.Topic.MQTopic GetDispatcherKeys(string svcName)
        {
            List<string> realMqTopicNames = new List<string>();

            Allemex.MQ.Topic.MQTopic realMqTopic = null;

            if (dispatcherKeys.Count > 0)
            {
                // Collects every real topic whose stored MQTopic names this service, even across
                // different logical topics. TopicName, Protocol and ServiceName come from the
                // first match in Hashtable enumeration order.
                foreach (string topic in dispatcherKeys.Keys)
                {
                    if (dispatcherKeys[topic] == null)
                    {
                        continue;
                    }

                    Allemex.MQ.Topic.MQTopic mqTopic = (Allemex.MQ.Topic.MQTopic)dispatcherKeys[topic];
                    if (mqTopic == null || !mqTopic.SvcName.Equals(svcName))
                    {
                        continue;
                    }

                    if (realMqTopic == null)
                    {
                        realMqTopic = mqTopic;
                    }

                    realMqTopicNames.Add(topic);
                }
            }

            // With no topic recorded for the service, null is returned and ReSubscribe skips
            // resubscribing.
            if (realMqTopicNames.Count <= 0 || realMqTopic == null)
            {
                return null;
            }

            // A fresh copy is returned, so the MQTopic stored in dispatcherKeys keeps its own
            // topics. Example: with topics A and B for the service, the copy holds {A, B}.
            realMqTopic = new Allemex.MQ.Topic.MQTopic
            {
                TopicName = realMqTopic.TopicName,
                TopicRealName = realMqTopicNames.ToArray(),
                Protocol = realMqTopic.Protocol,
                ServiceName = realMqTopic.ServiceName,
                SvcName = realMqTopic.SvcName,
            };

            return realMqTopic;
        }


        /// <summary>
        /// 根据主题，获取主题信息
        /// </summary>
        /// <param name="topicName"></param>
        /// <returns></returns>
        internal static Allemex.MQ.Topic.MQTopic GetMQTopicByKey(string topicName)
        {
            Allemex.MQ.Topic.MQTopic mqTopic = null;

            // Returns null for a topic that was never subscribed or has already been removed.
            if (dispatcherKeys.ContainsKey(topicName))
            {
                mqTopic = (Allemex.MQ.Topic.MQTopic)dispatcherKeys[topicName];
            }
            
            return mqTopic;
        }


        /// <summary>
        ///  移除通知
        /// </summary>
        /// <param name="mqTopic"></param>
        /// <param name="msgHandler"></param>
        internal static void RemoveMsgHandler(Allemex.MQ.Topic.MQTopic mqTopic, MsgHandler msgHandler)
        {
            // Runs for every real topic in mqTopic. Removing a handler that is not in a list
            // leaves that list unchanged.
            foreach (string topicName in mqTopic.TopicRealName)
            {
                List<MsgHandler> msgHandlerList = new List<MsgHandler>();

                //得到对应的MsgHandlers
                if (topicDispatcherMap.ContainsKey(topicName))
                {
                    msgHandlerList = (List<MsgHandler>)topicDispatcherMap[topicName];
                }

                // Each topic starts with a fresh list, so a topic not found removes nothing.
                if (msgHandlerList == null)
                {
                    topicDispatcherMap.Remove(topicName);
                    dispatcherKeys.Remove(topicName);
                    continue;
                }

                //从MsgHandlerList移除
                lock (objLock)
                {
                    msgHandlerList.Remove(msgHandler);
                }

                // Once the last handler is gone, the topic is forgotten, so ReSubscribe will not
                // restore it. The remaining topics in mqTopic are handled too.
                if (msgHandlerList.Count == 0)
                {
                    topicDispatcherMap.Remove(topicName);
                    dispatcherKeys.Remove(topicName);
                    continue;
                }
            }
        }

    }


}
