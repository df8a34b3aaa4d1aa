namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 改变块控件的绑定
    /// </summary>
    public delegate void ChangeBlockBindingHandler();
}
