namespace Allemex.MQ.Constants
{
    /// <summary>
    /// 功能交易码
    /// </summary>
    public class Function
    {
        /// <summary>
        /// A0551PD01 组织类型名称查询
        /// </summary>
        public const string SysName = "A0551PD01";
    }
}
