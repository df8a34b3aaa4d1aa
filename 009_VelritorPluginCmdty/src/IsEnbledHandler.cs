namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 是否可点击，根据参数列表是否加载完成
    /// </summary>
    public delegate void IsEnbledHandler(string param);
}
