/*
 * Trade status codes, non-contiguous and declared out of numeric order. They are: undue 1, partly
 * reversed but undue 2, natural maturity 5, fully reversed and ended 8, partly reversed and ended
 * 9, ended by modification 10.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum FnMktDrtnStCdEnums
    {
        [Description("未到期")]
        Undue = 1,

        [Description("已部分反平且未到期")]
        PartUndue = 2,

        [Description("部分反平终止")]
        PartEnd = 9,

        [Description("自然到期")]
        NaturalDue = 5,

        [Description("全部反平终止")]
        WholeEnd = 8,
        [Description("交易修改终止")]
        ModifyEnd = 10,
    }
}
