/*
 * Hedging method codes: hedging 1, non-hedging 2.
 */
using System.ComponentModel;
namespace Velritor.Plugin.Rate.Enums
{
    public enum HdgMtdCdEnum
    {
        [Description("套保")]
        Hedging = 1,

        [Description("非套保")]
        NoHedging = 2,
    }
}
