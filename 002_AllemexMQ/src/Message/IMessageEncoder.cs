/*
 * Builds headers from request type, opaque value and topic, and converts header-plus-body messages
 * to and from bytes.
 */
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Requester;
using Allemex.MQ.Topic;

namespace Allemex.MQ.Message
{
    public interface IMessageEncoder
    {
        IMessageHeader CreateMessageHeader(MQContext context, RequestType requestType, int opaque, MQTopic mqTopic);
        /// <summary>
        /// Header is passed by ref, so the caller supplies one that decoding may replace.
        /// </summary>
        void Decode(MQContext context, ServerInfo serverInfo, byte[] data, ref IMessageHeader header, out string body);
        byte[] Encode(string svcName, IMessageHeader header, string body);
    }
}
