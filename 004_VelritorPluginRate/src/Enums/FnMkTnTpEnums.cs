/*
 * Trade type codes, holding only plain vanilla interest rate swap as 1008.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum FnMkTnTpEnums
    {
        [Description("普通利率互换")]
        PlainVanSwap = 1008,
    }
}
