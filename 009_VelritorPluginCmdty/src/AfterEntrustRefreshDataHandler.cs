namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 提交订单之后，刷新页面数据
    /// </summary>
    public delegate void AfterEntrustRefreshDataHandler();
}
