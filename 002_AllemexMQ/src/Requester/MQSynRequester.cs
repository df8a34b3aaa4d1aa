/*
 * Sends a synchronous MQ request and blocks up to five seconds, one second shorter than the other
 * waiting requesters, for HandleResponse to deliver the reply.
 */
using Allemex.Core.Logger;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Message;
using Allemex.MQ.Topic;
using System.Threading;

namespace Allemex.MQ.Requester
{
   public class MQSynRequester:AbstractRequester
    {
        private AutoResetEvent waiter = null;

        public MQSynRequester()
            : base()
        {
            waiter = new AutoResetEvent(false);
        }
         public override void HandleResponse(string svcName, int opaque, int code, string response)
        {
            m_code = code;
            Response = response;
            // Set after storing code and response; if it fires before Request waits, the event
            // stays signalled and the wait returns at once.
            waiter.Set();
        }

         public override void Request(MQContext context, IWriter writer, IMessageEncoder messageEncoder, int opaque, string bodyString, string svcName, MQTopic mqTopic)
         {      // 构造同步请求头，发送同步请求
            IMessageHeader header = messageEncoder.CreateMessageHeader(context, RequestType.MQSynRequest, opaque, mqTopic);
            byte[] binaryMessage = messageEncoder.Encode(svcName, header, bodyString);
            writer.Write(binaryMessage);

            // 等待响应
            if (waiter.WaitOne(5000) && m_code != MQConstants.SVC_SUCCESS_CODE)
            {
                // Logged only when a reply came in time with a non-success code; svcName fills the
                // Topic field of the message.
                MQLogHelper.Error(string.Format("Topic:{0}, sync connect failed, code: {1}, response: {2}", svcName, m_code, Response));
            }
         }
    }
}
