/*
 * Plain settable property bag carrying a current symbol, theme and language strings, plus a list
 * of Symbol entries.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Allemex.Common.TradingView.Model
{
    public class TradingViewInitVo
    {
        public string currentSymbol { get; set; }
        public string theme { get; set; }
        public string language { get; set; }
        /// <summary>
        /// Starts out null, since nothing here initializes it.
        /// </summary>
        public List<Symbol> list { get; set; }

    }
}
