/*
 * Global constants; ConstInitValue.LogoutToken mirrors ApplicationContext.SessionExpired and is
 * the value ExManager passes to the registered logout callback.
 */
namespace Allemex.Core.Global
{
    /// <summary>
    /// 全局常量
    /// </summary>
    public static class Const
    {
        public static class ConstInitValue
        {
            /// <summary>
            /// 会话失效时交给注销回调的消息：会话已结束，不再请求服务端注销
            /// </summary>
            public const string LogoutToken = ApplicationContext.SessionExpired;
        }
    }
}
