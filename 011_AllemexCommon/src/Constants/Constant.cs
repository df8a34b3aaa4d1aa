namespace Allemex.Common.Constants
{
    /// <summary>
    /// 公共常量
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// 操作类型（行为统计的子流程名）
        /// </summary>
        public enum OperateType
        {
            /// <summary>
            /// 修改邮箱
            /// </summary>
            UpdateMail
        }
    }
}
