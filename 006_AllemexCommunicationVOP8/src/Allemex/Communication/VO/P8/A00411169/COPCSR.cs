namespace Allemex.Communication.VO.P8.A00411169
{
    /// <summary>
    /// 申购客户信息
    /// </summary>
    public class COPCSR
    {
        /// <summary>
        /// 客户交易属性类型代码
        /// </summary>
        public string CstAndEmpeReTpCD { get; set; }
    }
}
