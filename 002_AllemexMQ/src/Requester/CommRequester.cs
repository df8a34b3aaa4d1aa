/*
 * Entry point for sending and routing replies. Request builds a requester for the type, registers
 * it under a fresh opaque in RequesterMapper, then runs its Request. HandleResponse later looks
 * that opaque up and hands the reply to the same requester.
 */
using Allemex.Core.Logger;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Helper;
using Allemex.MQ.Message;
using Allemex.MQ.Requester;
using Allemex.MQ.Topic;

namespace Allemex.MQ.Requester
{
    public class CommRequester
    {
        public static AbstractRequester Request(MQContext context, IWriter writer, RequestType requestType, IMessageEncoder messageEncoder,  string bodyString, string svcName, MQTopic mqTopic)
        {
            // With no writer nothing is created, registered or sent, and the caller gets null.
            if (writer == null)
            {
                return null;
            }

            AbstractRequester requester = RequesterCreater.CreateRequester(requestType);
            int opaque = OpaqueHelper.NextOpaque();
            // Registered before sending so that a reply arriving quickly still finds its
            // requester.
            RequesterMapper.PutRequester(opaque, requester);
            requester.Request(context, writer, messageEncoder, opaque, bodyString, svcName, mqTopic);
            return requester;
        }


        public static void HandleResponse(string svcName, int opaque, int code, string response)
        {
            // The lookup removes the entry, so a second reply with the same opaque is logged here
            // as invalid.
            AbstractRequester requester = RequesterMapper.GetRequester(opaque);
            if (requester == null)
            {
                MQLogHelper.Error("invalid opaque: " + opaque + ", response: " + response);
                return;
            }

            requester.HandleResponse(svcName, opaque, code, response);
        }
    }
}
