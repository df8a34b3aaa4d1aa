namespace Allemex.Common.UIFrame
{
    /// <summary>
    /// 公共定义
    /// </summary>
    public static class Define
    {
        /// <summary>
        /// 未知（未设置菜单名称时的页签标题）
        /// </summary>
        public const string UNKNOWNDECLARE = "未知";
    }
}
