/*
 * Holds one shared session value, the login IP. The getter fills it lazily from
 * NetworkInfoHelper.GetRequestIP while it is null, so assigning null makes the next read query it
 * again.
 */
using Allemex.Communication.Helper;

namespace Allemex.Common
{
    /// <summary>
    /// 会话共享信息
    /// </summary>
    public class SharedInfo
    {
        private static readonly SharedInfo instance = new SharedInfo();

        private string loginIp;

        public static SharedInfo Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 登录IP(未设置时取本机请求端IP)
        /// </summary>
        public string LoginIp
        {
            get { return this.loginIp ?? (this.loginIp = NetworkInfoHelper.GetRequestIP()); }
            set { this.loginIp = value; }
        }
    }
}
