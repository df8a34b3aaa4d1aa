namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 页面类型
    /// </summary>
    public enum EnumPageType
    {
        /// <summary>
        /// Values 1 to 4 mirror EnumClosePosition; there is no 0 member, so default(EnumPageType)
        /// matches none of the pages.
        /// </summary>
        EntrustPage=1,  //当日挂单
        HoldPage=2,     //当前持仓
        DealPage=3 ,    //当日买卖
        ExpirePage=4,   //过期买卖  
        FinancialPage=5, //资金持仓
        CapitalDetailPage = 6, //资金明细
        SumitDetailPage = 7 //提交明细
    }
}
