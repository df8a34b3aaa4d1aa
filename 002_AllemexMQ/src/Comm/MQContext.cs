/*
 * Holds one client's identity strings and a map from server name to that server's EventListerner,
 * through which connection threads report failures. It also exposes an event raised when the
 * market-quote connection breaks. A server's listener must be registered with AddEventListerner
 * before anything looks it up.
 */
using Allemex.Core.Server;
using Allemex.MQ.Event;
using System;
using System.Collections.Concurrent;

namespace Allemex.MQ.Comm
{
    public class MQContext
    {
        private string _clientId;
        private string _sessionId;
        private string _multiTenancyId;
        private ConcurrentDictionary<String, EventListerner> _eventListerner;

        public delegate void OnMarketQuoteConnBreakDel();
        

        public string ClientId { get => _clientId; set => _clientId = value; }
        public string SessionId { get => _sessionId; set => _sessionId = value; }
        public string MultiTenancyId { get => _multiTenancyId; set => _multiTenancyId = value; }
        internal ConcurrentDictionary<string, EventListerner> EventListerner { get => _eventListerner; set => _eventListerner = value; }

        /// <summary>
        /// Creates the map on first use. A second registration under the same serverName replaces
        /// the first.
        /// </summary>
        internal void AddEventListerner(string serverName, EventListerner eventListerner)
        {
            if (this._eventListerner == null)
            {
                this._eventListerner = new ConcurrentDictionary<string, EventListerner>();
            }
            _eventListerner.AddOrUpdate(serverName, eventListerner, (o,s) => eventListerner);
        }

        /// <summary>
        /// Returns null for an unregistered name. At least one AddEventListerner call must come
        /// first, because the map is only created there.
        /// </summary>
        internal EventListerner GetEventListerner(String serverName)
        {
            if (_eventListerner.ContainsKey(serverName))
            {
                return _eventListerner[serverName];
            }
            return null;
        }

        public event OnMarketQuoteConnBreakDel OnMarketQuoteConnBreak;

        /// <summary>
        /// Runs any subscribed handlers on the calling thread and does nothing when there are none.
        /// </summary>
        internal void MarketQuoteConnBreakNotify()
        {
            OnMarketQuoteConnBreak?.Invoke();
        }

    }
}
