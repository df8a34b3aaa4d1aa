/*
 * Single process-wide entry point that routes topic-level calls to per-server clients. Start loads
 * the topic map from the configured XML resource, then creates one MQClient per TCP server, keyed
 * by server name, or reuses the stored one, and starts it. Subscribe, MQSynRequest and UnSubscribe
 * match the first requested topic against the map's keys as regular expressions. They copy the
 * matched entry with the caller's topics as real names and hand it to the client whose server name
 * equals the entry's SvcName. Start must run first, because the map and the client table start
 * empty.
 */
namespace Allemex.MQ.Manager
{

    using System.Collections;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Xml;
    using Allemex.Core.Ex;
    using Allemex.Core.Logger;
    using Allemex.Core.Resource;
    using Allemex.Core.Server;
    using Allemex.Core.Utils;
    using Allemex.MQ.Comm;


    public class MQManager
    {
        
        public static MQManager Instance { get; } = new MQManager();

        /// <summary>
        /// Maps server name to MQClient. Entries are never removed, so Stop followed by Start
        /// restarts the same clients.
        /// </summary>
        private Hashtable mqClientMap;
        /// <summary>
        /// Maps a topic key from the XML, used as a regex pattern, to a template MQTopic whose
        /// TopicRealName is empty.
        /// </summary>
        private Hashtable mqTopic;


        private MQManager()
        {
            this.mqClientMap = Hashtable.Synchronized(new Hashtable());
            this.mqTopic = Hashtable.Synchronized(new Hashtable());
        }


        /// <summary>
        /// 启动
        /// </summary>
        public void Start(MQContext context)
        {
            MQLogHelper.Debug("开始客户端连接...");

            //加载/topic/SvcMap.xml,生成主题与服务名的映射
            this.ParseTopics();

            //获得所有Tcp服务
            List<ServerInfo> serverInfos = ServerManager.Instance.GetTcpServerInfos();

            serverInfos.ForEach(serverInfo =>
            {
                //开始客户端连接
                MQLogHelper.Debug(string.Format("服务名:{0} 开始客户端连接...", serverInfo.ServerName));
            });

            foreach (ServerInfo serverInfo in serverInfos)
            {
                MQClient mqClient;

                //当为重新链接的时候,不再new mqClient
                if (this.mqClientMap.ContainsKey(serverInfo.ServerName))
                {
                    mqClient = (MQClient)this.mqClientMap[serverInfo.ServerName];
                }
                else
                {
                    mqClient = new MQClient(serverInfo, context);
                    this.mqClientMap.Add(serverInfo.ServerName, mqClient);
                }

                //启动之
                mqClient?.Start();
            }
        }


        /// <summary>
        ///  加载配置文件SvcMap.xml,生成主题与服务名的映射
        /// </summary>
        private void ParseTopics()
        {
            // Format is "assembly|resource": the topic map is embedded in Allemex.MQ.
            string pathExpression = AppConfig.Topic;
            if (string.IsNullOrWhiteSpace(pathExpression))
            {
                throw new PlatformException("服务名|XPath不能为空,请检查Fmcli.config配置");
            }

            // Only the first two parts are used, in order, as the XmlUtil arguments. A value
            // without '|' has no second part, and indexing it throws IndexOutOfRangeException.
            string[] filePathExpression = pathExpression.Split('|');

            XmlUtil xmlU = new XmlUtil(filePathExpression[0], filePathExpression[1]);

            XmlNodeList xmlNodeList = xmlU.GetNodeList("/Table/StockTopic/Topic");

            // Each Topic node needs a Key attribute and KDK, Protocol and Service children. KDK
            // becomes SvcName, which must equal a TCP server name for later lookups to find a
            // client. A repeated Key overwrites the earlier entry, and a later ParseTopics call
            // overwrites matching keys but keeps the others.
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode node = xmlNodeList.Item(i);

                //主题
                Allemex.MQ.Topic.MQTopic topicSvcMap = new Allemex.MQ.Topic.MQTopic
                {
                    TopicName = node.Attributes["Key"].Value,
                    TopicRealName = new string[0],
                    SvcName = node.SelectSingleNode("KDK").InnerText,
                    Protocol = node.SelectSingleNode("Protocol").InnerText,
                    ServiceName = node.SelectSingleNode("Service").InnerText
                };

                //加入映射表
                this.mqTopic[topicSvcMap.TopicName] = topicSvcMap;
            }
        }


        /// <summary>
        ///  停止客户端
        /// </summary>
        public void Stop()
        {
            // Stops each client but keeps it in the map.
            foreach (MQClient mqClient in this.mqClientMap.Values)
            {
                mqClient.Stop();
            }
        }


        /// <summary>
        ///  客户端订阅
        /// </summary>
        /// <param name="topics"></param>
        public MsgHandler Subscribe(params string[] topics)
        {
            string svcName = string.Empty;
            MQClient mqClient = null;
            if (topics == null || topics.Length == 0)
            {
                MQLogHelper.Debug("订阅消息失败:传入参数为null或者为空!");
                return null;
            }

            // Only topics[0] decides the service. Every topic in the array is then subscribed on
            // that one client, even if it would map elsewhere on its own.
            Allemex.MQ.Topic.MQTopic svcTopic = this.MapTopic2Svc(topics);
            svcName = svcTopic.SvcName;
            // SvcName from the topic map must match a server name registered in Start, otherwise
            // the call throws.
            if (this.mqClientMap.ContainsKey(svcName))
            {
                mqClient = (MQClient)this.mqClientMap[svcName];
            }
            else
            {
                throw new PlatformException("无效的服务", svcName);
            }

            MQLogHelper.Debug(string.Format("服务名:{0} 开始订阅主题:{1}", svcName, string.Join(",", topics)));

            return mqClient.Subscribe(svcTopic);
        }


        /// <summary>
        ///  MQ的Ping
        /// </summary>
        public string MQSynRequest(string[] topics, string bodyString)
        {
            string svcName = string.Empty;
            MQClient mqClient = null;
            if (topics == null || topics.Length == 0)
            {
                MQLogHelper.Debug("失败:传入参数为null或者为空!");
                // Empty input yields string.Empty, while a client with no processor yet yields
                // null.
                return string.Empty;
            }

            Allemex.MQ.Topic.MQTopic svcTopic = this.MapTopic2Svc(topics);
            svcName = svcTopic.SvcName;
            if (this.mqClientMap.ContainsKey(svcName))
            {
                mqClient = (MQClient)this.mqClientMap[svcName];
            }
            else
            {
                throw new PlatformException("无效的服务", svcName);
            }

            MQLogHelper.Debug(string.Format("主题名:{0},发送内容:{1},服务名:{2} 开始MQPing", topics[0], bodyString, svcName));

            //发送请求
            return mqClient.MQSynRequest(topics, bodyString, svcTopic);
        }


        /// <summary>
        /// 把需要订阅的主题映射到服务
        /// </summary>
        /// <param name="topics"></param>
        /// <returns></returns>
        private Allemex.MQ.Topic.MQTopic MapTopic2Svc(string[] topics)
        {
            string mappingKeyString = string.Empty;

            if (topics == null ||
                topics.Length == 0 ||
                string.IsNullOrEmpty(topics[0]))
            {
                return null;
            }

            mappingKeyString = topics[0];

            //映射主题
            foreach (object key in this.mqTopic.Keys)
            {
                // Keys are regex patterns matched anywhere in topics[0] unless the pattern is
                // anchored. Hashtable enumeration order is unspecified, so when several keys
                // match, the winner is not fixed. Example: with key "quote" and topics {"quote.a",
                // "quote.b"}, "quote.a" matches, and the copy carries TopicName "quote" and both
                // real names.
                if (Regex.IsMatch(mappingKeyString, key.ToString()))
                {
                    Allemex.MQ.Topic.MQTopic topicFromSvcMap = (Allemex.MQ.Topic.MQTopic)this.mqTopic[key];
                    
                    // A new object is returned so that the template in mqTopic keeps its empty
                    // TopicRealName.
                    return new Allemex.MQ.Topic.MQTopic
                    {
                        TopicName = topicFromSvcMap.TopicName,
                        TopicRealName = topics,
                        Protocol = topicFromSvcMap.Protocol,
                        ServiceName = topicFromSvcMap.ServiceName,
                        SvcName = topicFromSvcMap.SvcName,
                    };
                }
            }

            throw new PlatformException("输入的主题不能被映射:{0}", mappingKeyString);
        }


        /// <summary>
        ///  客户端取消订阅
        /// </summary>
        /// <param name="topics"></param>
        /// <param name="msgHandler"></param>
        public void UnSubscribe(string[] topics, MsgHandler msgHandler)
        {
            string svcName = string.Empty;
            MQClient mqClient = null;

            // Unlike Subscribe, this also rejects an empty first topic before mapping.
            if (topics == null ||
                topics.Length == 0 ||
                string.IsNullOrEmpty(topics[0]))
            {
                MQLogHelper.Debug("订阅主题失败:传入参数topics为NULL!");
                return;
            }

            Allemex.MQ.Topic.MQTopic svcTopic = this.MapTopic2Svc(topics);
            svcName = svcTopic.SvcName;
            if (this.mqClientMap.ContainsKey(svcName))
            {
                mqClient = (MQClient)this.mqClientMap[svcName];
            }
            else
            {
                throw new PlatformException("无效的服务");
            }

            mqClient.UnSubscribe(svcTopic, msgHandler);
        }

    }


}
