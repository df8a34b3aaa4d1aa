/*
 * Pairs an event type with a server name. EventListerner.AddEvent sets only the type, so events
 * queued through it carry a null ServerName.
 */
using Allemex.Core.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Linq;

namespace Allemex.MQ.Event
{
    public class MQEvent
    {
        string serverName;
        MQEventType eventType;

        public string ServerName
        {
            get
            {
                return serverName;
            }

            set
            {
                serverName = value;
            }
        }

        public MQEventType EventType
        {
            get
            {
                return eventType;
            }

            set
            {
                eventType = value;
            }
        }
    }

}
