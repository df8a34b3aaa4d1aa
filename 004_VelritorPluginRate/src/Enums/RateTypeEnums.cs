/*
 * Rate type codes: fixed 1, floating 2, the same values as FixIR and FtIR in FnMkTnEnqyMtdCdEnum.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum RateTypeEnums
    {
        [Description("固定利率")]
        Fixed = 1,

        [Description("浮动利率")]
        Float = 2

    }
}
