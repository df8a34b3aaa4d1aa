/*
 * Reset frequency codes, numbered differently from the payment frequency enum. For example, Month
 * is 4 here but 6 in DrwSdIntPyFrqCdEnum, so values do not carry over between the two.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum DrwSdRsetFrqCdEnum
    {
        [Description("半年")]
        HalfYear = 1,

        [Description("年")]
        Year = 2,

        [Description("月")]
        Month = 4,

        [Description("季")]
        Season = 5,

        [Description("周")]
        Week = 7,

        [Description("到期一次性")]
        OneTimesExDate = 14
    }
}
