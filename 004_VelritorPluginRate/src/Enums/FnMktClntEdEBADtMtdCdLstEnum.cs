/*
 * Order validity codes: valid for the current day only (1) or until filled (2).
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum FnMktClntEdEBADtMtdCdLstEnum
    {
        [Description("当日有效")]
        OnlyToDay = 1,

        [Description("成交前有效")]
        BeforeBargain = 2
    }
}
