/*
 * Maps each of the six supported request types to the fixed numeric code and flag that
 * CreateMessageHeader writes into the header. Every mapped type uses the sync request flag. Any
 * other type throws a PlatformException.
 */
using Allemex.Core.Ex;
using Allemex.MQ.Comm;
using Allemex.MQ.Requester;

namespace Allemex.MQ.Message
{
    public class SvcRequestTypeConverter
    {
        public static void FromRequestType(RequestType requestType, out int code, out int flag)
        {
            switch (requestType)
            {
                case RequestType.Subscribe:
                    code = 30;flag = MQConstants.SYNC_REQUEST_FLAG;break;
                case RequestType.Heartbeat:
                    code = 11;flag = MQConstants.SYNC_REQUEST_FLAG;break;
                case RequestType.Login:
                    code = 20;flag = MQConstants.SYNC_REQUEST_FLAG;break;
                case RequestType.Logout:
                    code = 21;flag = MQConstants.SYNC_REQUEST_FLAG;break;
                case RequestType.UnSubscribe:
                    code = 22;flag = MQConstants.SYNC_REQUEST_FLAG;break;
                case RequestType.MQSynRequest:
                    code = 50;flag = MQConstants.SYNC_REQUEST_FLAG;break;
                default:
                    // Reached by any request type without a mapping, such as one added to
                    // RequestType later.
                    throw new PlatformException("");
            }
        }
    }
}
