/*
 * Base for every request kind: a subclass sends one request in Request and stores the reply's code
 * and text when HandleResponse is called, and Result compares that stored code with the success
 * constant.
 */
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Message;
using Allemex.MQ.Topic;

namespace Allemex.MQ.Requester
{
    public abstract class AbstractRequester
    {
        protected int m_code;
        public bool Result
        {
            get
            {
                return m_code == MQConstants.SVC_SUCCESS_CODE;
            }
        }

        public string Response { get; set; }

        protected AbstractRequester()
        {
            // Holds 1 until a response overwrites it.
            m_code = 1;
        }

        public abstract void HandleResponse(string svcName, int opaque, int code,string response);

        public abstract void Request(MQContext context, IWriter writer, IMessageEncoder messageEncoder, int opaque, string bodyString, string svcName, MQTopic mqTopic);
    }
}
