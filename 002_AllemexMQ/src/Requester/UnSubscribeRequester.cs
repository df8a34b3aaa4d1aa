/*
 * Sends an unsubscribe request and repeats it with the same opaque, up to RetryCount times, until
 * a reply arrives within six seconds.
 */
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Message;
using Allemex.MQ.Topic;
using System.Threading;

namespace Allemex.MQ.Requester
{
    public class UnSubscribeRequester : AbstractRequester
    {
        private AutoResetEvent waiter = null;

        public UnSubscribeRequester()
            : base()
        {
            waiter = new AutoResetEvent(false);
        }

        public override void Request(MQContext context, IWriter writer, IMessageEncoder messageEncoder, int opaque, string bodyString, string svcName, MQTopic mqTopic)
        {
            int attempt = 0;
            // The loop stops on the first reply whatever its code; the code is not checked here,
            // so callers read Result to learn the outcome.
            while (attempt < ServerManager.Instance.TcpProperty.RetryCount)
            {
                // 构造退阅请求头，发送退阅请求
                IMessageHeader header = messageEncoder.CreateMessageHeader(context, RequestType.UnSubscribe, opaque, mqTopic);
                byte[] binaryMessage = messageEncoder.Encode(svcName, header, bodyString);
                writer.Write(binaryMessage);

                if (waiter.WaitOne(6000))
                {
                    break;
                }
                attempt++;
            }
        }

        public override void HandleResponse(string svcName, int opaque, int code, string response)
        {
            // Only the code is kept; Response is not set for unsubscribe replies.
            m_code = code;
            waiter.Set();
        }
    }
}
