/*
 * Maps a request type to the requester object that will send that request and receive its reply.
 */
namespace Allemex.MQ.Requester
{
    public class RequesterCreater
    {
        public static AbstractRequester CreateRequester(RequestType requesterType)
        {
            AbstractRequester requester = null;
            switch (requesterType)
            {
                case RequestType.Subscribe:
                    requester = new SubscribeRequester();
                    break;
                case RequestType.UnSubscribe:
                    requester = new UnSubscribeRequester();
                    break;
                case RequestType.Login:
                    requester = new LoginRequester();
                    break;
                case RequestType.Logout:
                    requester = new LogoutRequester();
                    break;
                case RequestType.Heartbeat:
                    // Heartbeat is the one type that returns a shared instance; every other case
                    // builds a new requester with its own wait event, so concurrent requests do
                    // not share reply state.
                    requester = HeartbeatRequester.Instance;
                    break;
                case RequestType.BusiRequest:
                    requester = new BusiRequester();
                    break;
                case RequestType.MQSynRequest:
                    requester = new MQSynRequester();
                    break;
                default:
                    // Any type not listed above yields null.
                    return null;
            }

            return requester;
        }
    }
}
