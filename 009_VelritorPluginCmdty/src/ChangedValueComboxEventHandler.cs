namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 绑定合约到值控件
    /// </summary>
    /// <param name="selectedValue"></param>
    public delegate void ChangedValueComboxEventHandler(string selectedValue);
}
