/*
 * Inquiry method codes: fixed rate 1, floating rate 2, fee 3.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum FnMkTnEnqyMtdCdEnum
    {
        [Description("固定利率")]
        FixIR = 1,

        [Description("浮动利率")]
        FtIR = 2,

        [Description("费用")]
        Fee = 3
    }
}
