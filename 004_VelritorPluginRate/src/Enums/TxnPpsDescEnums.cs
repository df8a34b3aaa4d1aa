/*
 * Identical member names, values and descriptions to TxnPpsCdEnum, so a cast between the two by
 * value keeps the meaning.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum TxnPpsDescEnums
    {
        [Description("新建交易")]
        CreateNewTrade = 29,

        [Description("交易行权")]
        TradeExecute = 33,

        [Description("强制反平")]
        ForceReverse = 34,

        [Description("部分反向平仓")]
        PartReverse = 5,

        [Description("全额反向平仓")]
        FullReverse = 6,

        [Description("交易修改")]
        TradeModify = 14,
    }
}
