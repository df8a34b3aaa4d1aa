namespace Allemex.Communication.Msg
{
    /// <summary>
    /// 请求字段校验方法
    /// </summary>
    /// <param name="value">字段值</param>
    /// <param name="type">字段类型</param>
    public delegate bool RequestValidator(object value, string type);
}
