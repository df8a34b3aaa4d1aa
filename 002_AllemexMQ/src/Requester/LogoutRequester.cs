/*
 * Sends a logout request and resends it with the same opaque, up to RetryCount times, while no
 * reply arrives within six seconds each time.
 */
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Message;
using Allemex.MQ.Topic;
using System.Threading;

namespace Allemex.MQ.Requester
{
    public class LogoutRequester : AbstractRequester
    {
        private AutoResetEvent waiter = null;

        public LogoutRequester()
            : base()
        {
            waiter = new AutoResetEvent(false);
        }

        public override void Request(MQContext context, IWriter writer, IMessageEncoder messageEncoder, int opaque, string bodyString, string svcName, MQTopic topic)
        {
            int attempt = 0;
            // Example: with RetryCount 3 and no reply, three sends happen over about 18 seconds;
            // with RetryCount 0 nothing is sent at all.
            while (attempt < ServerManager.Instance.TcpProperty.RetryCount)
            {
                // 构造登出请求头，发送登出请求
                IMessageHeader header = messageEncoder.CreateMessageHeader(context, RequestType.Logout, opaque, topic);
                byte[] binaryMessage = messageEncoder.Encode(svcName, header, bodyString);
                writer.Write(binaryMessage);

                if (waiter.WaitOne(6000))
                {
                    // Any reply ends the loop, whatever its code.
                    break;
                }
                attempt++;
            }
        }

        public override void HandleResponse(string svcName, int opaque, int code, string response)
        {
            // Only the code is stored; Response is not set for logout replies.
            m_code = code;
            waiter.Set();
        }
    }
}
