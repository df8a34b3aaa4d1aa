using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using Allemex.MQ.Message;
using Allemex.MQ.Topic;
using Newtonsoft.Json.Bson;

namespace Allemex.MQ.Requester
{
    public partial class BusiRequester : AbstractRequester
    {
    }
}
