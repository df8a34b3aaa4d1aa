namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 平仓位置枚举
    /// </summary>
    public enum EnumClosePosition
    {
        /// <summary>
        /// The values start at 1 and parallel EnumPageType 1 to 4; keep the numbers stable if they
        /// are stored or compared.
        /// </summary>
        CurrentEntrust =1, //当日挂单
        CurrentHoldPosition =2, //当前持仓
        CurrentDeal =3, //当日买卖
        ExpireTrade =4,   //过期买卖
    }
}
