/*
 * Plain settings holder for a cache entry: a key, term, resolution, TradingEnum type, and start
 * and end time strings, with no logic.
 */
using System;

namespace Allemex.Common.TradingView.Model
{
    public class CacheConfig
    {
        public string Key { get; set; }
        public string TermCn { get; set; }
        public string Resolution { get; set; }
        public TradingEnum Type { get; set; }
        public string StTm { get; set; }
        public string EdTm { get; set; }
    }
}
