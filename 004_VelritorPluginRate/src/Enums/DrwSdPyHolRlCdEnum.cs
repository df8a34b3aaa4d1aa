/*
 * Holiday adjustment rules for payment dates, rolling forward or backward. Codes 2 and 4 add that
 * the date must not cross into the next or previous month.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum DrwSdPyHolRlCdEnum
    {
        [Description("遇节假日顺延")]
        AfterHoliday = 1,

        [Description("遇节假日顺延且不延至下月")]
        AfterHolidayCurrentMonth = 2,

        [Description("遇节假日往前顺延")]
        BeforeHoliday = 3,

        [Description("遇节假日往前顺延且不延至上月")]
        BeforeHolidayCurrentMonth = 4
    }
}
