/*
 * Lifecycle-managed processor that adds or removes topic subscriptions, each call returning a
 * success flag.
 */
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Message;
using Allemex.MQ.Requester;

namespace Allemex.MQ.Message
{
    internal interface IMessageProcessor : ILifeCycle
    {
        bool Subscribe(Topic.MQTopic mqTopic);
        bool UnSubscribe(Topic.MQTopic mqTopic);
    }
}
