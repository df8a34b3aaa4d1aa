/*
 * Interest payment frequency codes, with gaps between values (4, 6, 8, 9, 10, 11). Season means
 * quarterly, and OneTimesExDate means a single payment at maturity.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum DrwSdIntPyFrqCdEnum
    {
        [Description("按周")]
        Week = 4,

        [Description("按月")]
        Month = 6,

        [Description("按季")]
        Season = 8,

        [Description("按半年")]
        HalfYear = 9,

        [Description("按年")]
        Year = 10,

        [Description("到期一次性")]
        OneTimesExDate = 11
    }
}
