namespace Allemex.Communication.Constants
{
    /// <summary>
    /// 通讯报文常量
    /// </summary>
    public static class CommConsts
    {
        /// <summary>
        /// 默认文本长度
        /// </summary>
        public const int DefaultTextLength = 64;

        /// <summary>
        /// 客户信息默认文本长度
        /// </summary>
        public const int CIFDefaultTextLength = 128;

        /// <summary>
        /// 客户默认文本长度
        /// </summary>
        public const int CustDefaultTextLength = 256;

        /// <summary>
        /// 客户金额长度
        /// </summary>
        public const int CustomerMoneyLength = 23;
    }
}
