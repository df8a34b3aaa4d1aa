/*
 * Exercises the MQ client singleton, MQManager.Instance, against the shared MqServerFixture,
 * covering subscribe and unsubscribe delivery, synchronous requests, rejection of unmapped topics,
 * frame reassembly, heartbeat-driven reconnects and reconnects through an HTTP proxy. Every test
 * subscribes through the client, wraps the handler with MqServerFixture.Collect and has the
 * fixture push messages. Delivery is asynchronous, so tests poll or use PushUntilTaken instead of
 * asserting at once. MQManager, ServerManager and the fixture's relay are all shared, so a test
 * that changes relay or proxy settings puts them back in a finally block.
 */
using System;
using System.Reflection;
using System.Threading;
using Allemex.Core.Ex;
using Allemex.Core.Server;
using Allemex.MQ.Manager;
using Allemex.MQ.Topic;
using Xunit;

namespace Velritor.Tests.MQ
{
    /// <summary>
    /// Shares the collection of the Core tests that reload ServerManager's settings, so they never run
    /// while the MQ client is up.
    /// </summary>
    [Collection("Core singletons")]
    public class MQManagerTests : IClassFixture<MqServerFixture>
    {
        /// <summary>
        /// Polling limit for the synchronous-request test only.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);
        private readonly MqServerFixture _mq;

        public MQManagerTests(MqServerFixture mq)
        {
            _mq = mq;
        }

        [Fact]
        public void SubscribedHandlerReceivesPushedMessage()
        {
            MsgHandler handler = MQManager.Instance.Subscribe(new[] { "TradingMessageTopic" });
            Assert.NotNull(handler);
            var received = MqServerFixture.Collect(handler);

            Assert.True(_mq.PushUntilTaken("TradingMessageTopic", "{\"msg\":\"成交提醒\"}", received));
        }

        [Fact]
        public void UnSubscribedHandlerGetsNoMorePushesOnAnyOfItsTopics()
        {
            MsgHandler handler = MQManager.Instance.Subscribe("CcyMkt.Offer", "CcyMkt.Order");
            var received = MqServerFixture.Collect(handler);
            Assert.True(_mq.PushUntilTaken("CcyMkt.Order", "1", received));

            // Removes this handler from both of its topics at once.
            MQManager.Instance.UnSubscribe(new[] { "CcyMkt.Offer", "CcyMkt.Order" }, handler);

            // 另一处重新订阅其中的第二个主题：服务器又推送它，已取消的处理器不应再收到
            MsgHandler other = MQManager.Instance.Subscribe("CcyMkt.Order");
            // Once the second handler has taken "2", the server has sent it, so the first handler
            // not holding it is meaningful.
            Assert.True(_mq.PushUntilTaken("CcyMkt.Order", "2", MqServerFixture.Collect(other)));
            MQManager.Instance.UnSubscribe(new[] { "CcyMkt.Order" }, other);
            // The entry format "topic body" follows from the entries Collect records.
            Assert.DoesNotContain("CcyMkt.Order 2", received);
        }

        [Fact]
        public void ServiceTopicsLeaveEachStoredSubscriptionItsOwnTopics()
        {
            // 同一服务两次订阅：取服务的全部主题(重新订阅时)后，先订阅的主题仍只对应它自己的主题
            Type dispatcher = typeof(MQManager).Assembly.GetType("Allemex.MQ.Manager.MsgDispatcher");
            // Reflection helper that calls a private static MsgDispatcher method with a single
            // argument.
            Func<string, object, object> call = (name, arg) => dispatcher.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { arg });
            string[] topics = { "T35.A", "T35.B" };
            foreach (string topic in topics)
            {
                // Two registrations share service name Svc35, and each carries one real topic
                // name.
                call("CreateMsgHandler", new MQTopic { TopicName = "T35", TopicRealName = new[] { topic }, SvcName = "Svc35", Protocol = "p", ServiceName = "s" });
            }

            // Looking up by service merges the real names of both registrations, giving 2.
            Assert.Equal(2, ((MQTopic)call("GetDispatcherKeys", "Svc35")).TopicRealName.Length);
            foreach (string topic in topics)
            {
                // The merged lookup must not have changed the stored subscriptions, so each still
                // holds only its own name.
                Assert.Equal(new[] { topic }, ((MQTopic)call("GetMQTopicByKey", topic)).TopicRealName);
            }
        }

        [Fact]
        public void SynRequestReturnsLastBodyOfTopic()
        {
            // Before anything has been pushed, a synchronous request returns an empty string and
            // not a failure.
            Assert.Equal(string.Empty, MQManager.Instance.MQSynRequest(new[] { "CFT.1.EURUSDFX|" }, "{}"));

            _mq.Push("CFT_INTPLAT", "{\"rate\":\"7.1\"}");
            string reply = string.Empty;
            // Retries every 50 ms for up to 5 s, because the push reaches the client
            // asynchronously.
            for (DateTime deadline = DateTime.Now + Wait; reply == string.Empty && DateTime.Now < deadline; Thread.Sleep(50))
            {
                reply = MQManager.Instance.MQSynRequest(new[] { "CFT_INTPLAT" }, "{\"q\":1}");
            }
            Assert.Equal("{\"rate\":\"7.1\"}", reply);
        }

        [Fact]
        public void TopicOutsideTheMapIsRejected()
        {
            // A topic with no entry in the client's topic map is refused when subscribing.
            Assert.Throws<PlatformException>(() => MQManager.Instance.Subscribe(new[] { "NoSuch.Topic" }));
        }

        [Fact]
        public void FrameLengthSplitAcrossReadsIsStillRead()
        {
            string topic = "REPEATER.split";
            var received = MqServerFixture.Collect(MQManager.Instance.Subscribe(new[] { topic }));
            // 服务器每段数据的前两个字节单独到达：帧头的4字节长度分两次读到
            _mq.KLineRelay.Split = true;
            // Split is reset in finally, because the relay is shared with later tests.
            try
            {
                Assert.True(_mq.PushUntilTaken(topic, "split", received));
            }
            finally
            {
                _mq.KLineRelay.Split = false;
            }
        }

        [Fact]
        public void LostHeartbeatReconnectsAndResubscribes()
        {
            string topic = "EW_TICK_EXCHANGE_LAST_PRICE|1|FX|EURUSD";
            MsgHandler handler = MQManager.Instance.Subscribe(new[] { topic });
            var received = MqServerFixture.Collect(handler);
            Assert.True(_mq.PushUntilTaken(topic, "before", received));
            // Connection count before muting, used to detect exactly one reconnect.
            int connections = _mq.KLineRelay.Connections;

            // 替身不再应答心跳：客户端应断开重连并重新订阅
            _mq.KLineRelay.Mute();
            // Allows 15 s, longer than Wait, so the client has time to miss heartbeats and
            // reconnect.
            DateTime deadline = DateTime.Now.AddSeconds(15);
            while (_mq.KLineRelay.Connections == connections && DateTime.Now < deadline)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(connections + 1, _mq.KLineRelay.Connections);
            // Getting "after" on the same handler shows the topic was subscribed again on the new
            // connection.
            Assert.True(_mq.PushUntilTaken(topic, "after", received));
        }

        [Fact]
        public void ReconnectThroughSlowHttpProxyResubscribes()
        {
            string topic = "REPEATER.proxy";
            var received = MqServerFixture.Collect(MQManager.Instance.Subscribe(new[] { topic }));
            Assert.True(_mq.PushUntilTaken(topic, "direct", received));

            // 重连经HTTP代理：代理要Basic认证，1秒后才以"HTTP/1.0 200 OK"应答，新连接建成超过半秒
            ProxyServerInfo before = ServerManager.Instance.ProxyServerInfo;
            // The proxy requires user u and password p and answers only after 1000 ms.
            using (var proxy = new MqServerFixture.HttpProxy("u", "p", 1000))
            {
                ServerManager.Instance.PutProxyServerInfo(new ProxyServerInfo { Enable = true, ConnType = "HTTP", Host = "127.0.0.1", Port = proxy.Port.ToString(), UserId = "u", Password = "p" });
                try
                {
                    // Muting forces a reconnect, and that reconnect now goes through the proxy.
                    _mq.KLineRelay.Mute();
                    Assert.True(_mq.PushUntilTaken(topic, "proxied", received));
                    // A nonzero tunnel count shows that the delivery came through the proxy.
                    Assert.NotEqual(0, proxy.Tunnels);
                }
                finally
                {
                    ServerManager.Instance.PutProxyServerInfo(before);
                }
            }
        }
    }
}
