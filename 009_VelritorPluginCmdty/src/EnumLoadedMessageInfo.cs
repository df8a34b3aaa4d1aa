namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 数据加载信息
    /// </summary>
    internal enum EnumLoadedMessageInfo
    {
        /// <summary>
        /// Null covers both an empty result and a count of zero.
        /// </summary>
        Succeed = 0,//加载成功
        Unsuccessful = 1,//加载失败
        Null = 2 //加载为空或等于0
    }
}
