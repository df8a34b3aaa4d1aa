/*
 * Sends a login request and blocks up to six seconds for HandleResponse to signal the reply,
 * logging when the returned code is not success.
 */
using Allemex.Core.Logger;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Message;
using Allemex.MQ.Topic;
using System.Threading;

namespace Allemex.MQ.Requester
{
    public class LoginRequester : AbstractRequester
    {
        private AutoResetEvent waiter = null;

        public LoginRequester()
            : base()
        {
            waiter = new AutoResetEvent(false);
        }

        public override void Request(MQContext context, IWriter writer, IMessageEncoder messageEncoder, int opaque, string bodyString, string svcName, MQTopic mqTopic)
        {
            IMessageHeader header = messageEncoder.CreateMessageHeader(context, RequestType.Login, opaque, mqTopic);
            byte[] binaryMessage = messageEncoder.Encode(svcName, header, bodyString);
            writer.Write(binaryMessage);

            // 等待响应
            if (waiter.WaitOne(6000) && m_code != MQConstants.SVC_SUCCESS_CODE)
            {
                // Logged only for a reply received in time; after a timeout nothing is logged and
                // m_code keeps its starting value of 1.
                MQLogHelper.Error("connect failed, code: " + m_code + ", response: " + Response);
            }
        }

        public override void HandleResponse(string svcName, int opaque, int code, string response)
        {
            // Code and text are stored before Set, so the woken Request reads this reply's values.
            m_code = code;
            Response = response;
            waiter.Set();
        }
    }
}
