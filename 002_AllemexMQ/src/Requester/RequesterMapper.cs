/*
 * Process-wide registry from opaque to the requester awaiting that reply, shared by sending and
 * receiving threads through a concurrent dictionary.
 */
using Allemex.Core.Logger;
using System.Collections.Concurrent;

namespace Allemex.MQ.Requester
{
    public class RequesterMapper
    {
        private static ConcurrentDictionary<int, AbstractRequester> requesterMap = new ConcurrentDictionary<int, AbstractRequester>();

        public static void PutRequester(int opaque, AbstractRequester requester)
        {
            // A reused opaque replaces the earlier requester.
            requesterMap.AddOrUpdate(opaque, requester, (k, v) => { return requester; });
        }

        public static AbstractRequester GetRequester(int opaque)
        {
            AbstractRequester requester = null;
            // The lookup also removes the entry, so each opaque resolves at most once.
            if (requesterMap.TryRemove(opaque,out requester))
            {
                return requester;
            }

            MQLogHelper.Error("requester is null for opaque: " + opaque);
            return null;
        }
    }
}
