/*
 * Interest calculation method codes: simple interest 1, compound interest 2.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum DrwSdIntClMtdCdEnum
    {
        [Description("单利")]
        SimpleInterest = 1,

        [Description("复利")]
        CompoundInterest = 2
    }
}
