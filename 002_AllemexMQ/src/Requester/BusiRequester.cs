/*
 * Sends a business request, then blocks the caller until HandleResponse signals the reply or six
 * seconds pass, and logs a reply whose code is not success.
 */
using Allemex.Core.Logger;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Message;
using Allemex.MQ.Topic;
using Newtonsoft.Json.Bson;
using System.Threading;

namespace Allemex.MQ.Requester
{
    public partial class BusiRequester : AbstractRequester
    {
        private AutoResetEvent waiter = null;

        public BusiRequester()
            : base()
        {
            waiter = new AutoResetEvent(false);
        }

        public override void Request(MQContext context, IWriter writer, IMessageEncoder messageEncoder, int opaque, string bodyString, string svcName, MQTopic mqTopic)
        {
            // 构造业务请求头，发送业务请求
            IMessageHeader header = messageEncoder.CreateMessageHeader(context, RequestType.BusiRequest, opaque, mqTopic);
            byte[] binaryMessage = messageEncoder.Encode(svcName, header, bodyString);
            writer.Write(binaryMessage);

            // 等待响应
            if (waiter.WaitOne(6000) && m_code != MQConstants.SVC_SUCCESS_CODE)
            {
                // Reached only when a reply arrived within the wait and its code is not success; a
                // timeout logs nothing and leaves m_code at its starting value.
                MQLogHelper.Error("RequestType.BusiRequest failed, code: " + m_code + ", response: " + Response);
            }
        }

        public override void HandleResponse(string svcName, int opaque, int code, string response)
        {
            m_code = code;
            Response = response;
            // If the reply arrives before Request starts waiting, the event stays signalled, so
            // the wait returns at once instead of timing out.
            waiter.Set();
        }
    }
}
