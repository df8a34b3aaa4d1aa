/*
 * Two trading kinds, Symbol as 0 and Cmdty as 1, in declared order.
 */
using Allemex.Common.Cache.Model;

namespace Allemex.Common.TradingView.Model
{
    public enum TradingEnum
    {
        Symbol,
        Cmdty
    }
}
