namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 接口请求类型
    /// </summary>
    public enum EnumParamRequestType
    {
        /// <summary>
        /// No values are given, so these take 0 and 1 by their order; reordering the members
        /// changes the numbers.
        /// </summary>
        A0551C450, //请求获取参数设置信息
        A0551C406 //返回信息
    }
}
