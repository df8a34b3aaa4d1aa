namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 更换合约，添加委托控件
    /// </summary>
    public delegate void AddBlockCtrlHandler();
}
