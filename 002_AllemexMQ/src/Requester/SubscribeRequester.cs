/*
 * Sends a subscribe request and waits up to six seconds for HandleResponse to report the reply,
 * logging a non-success code.
 */
using Allemex.Core.Logger;
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Message;
using Allemex.MQ.Requester;
using Allemex.MQ.Topic;
using System;
using System.Threading;

namespace Allemex.MQ.Requester
{
    public class SubscribeRequester : AbstractRequester
    {
        /// <summary>
        /// Starts unsignalled; one Set from HandleResponse releases one WaitOne, and then the event
        /// resets itself.
        /// </summary>
        private AutoResetEvent waiter = null;

        public SubscribeRequester()
            : base()
        {
            waiter = new AutoResetEvent(false);
        }

        public override void Request(MQContext context, IWriter writer, IMessageEncoder messageEncoder, int opaque, string bodyString, string svcName, MQTopic mqTopic)
        {
            // 构造订阅请求头，发送订阅请求
            IMessageHeader header = messageEncoder.CreateMessageHeader(context, RequestType.Subscribe, opaque, mqTopic);
            byte[] binaryMessage = messageEncoder.Encode(svcName, header, bodyString);
            writer.Write(binaryMessage);

            // 等待响应
            if (waiter.WaitOne(6000) && m_code != MQConstants.SVC_SUCCESS_CODE)
            {
                // Reached only for a timely reply with a non-success code; on timeout Request
                // returns without logging and m_code stays at its starting value.
                MQLogHelper.Error("RequestType.Subscribe connect failed, code: " + m_code + ", response: " + Response);
            }
        }

        public override void HandleResponse(string svcName, int opaque, int code, string response)
        {
            m_code = code;
            Response = response;
            waiter.Set();
        }
    }
}
