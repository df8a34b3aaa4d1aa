/*
 * Values are explicit codes, by amount = 3 and by proportion = 2, not declaration order.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    //摊销方式
    public enum AmrzTpCdEnum
    {
        [Description("按金额")]
        AmrzPnAmt = 3,
        [Description("按比例")]
        AmrzPnpPctg = 2,
    }
}
