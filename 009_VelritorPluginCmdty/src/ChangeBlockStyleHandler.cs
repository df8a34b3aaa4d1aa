namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 改变快速交易块的样式
    /// </summary>
    public delegate void ChangeBlockStyleHandler();
}
