/*
 * Exposes AppConfig.Disclaimer as SupportMessage and reads it again on every access, without
 * caching anything itself.
 */
using Allemex.Core.Resource;

namespace Allemex.Core.Utils
{
    /// <summary>
    /// 缓存的全局信息
    /// </summary>
    public static class CashingHelper
    {
        /// <summary>
        /// 服务与支持信息（免责声明）的嵌入资源，"程序集|资源名"
        /// </summary>
        public static string SupportMessage
        {
            get { return AppConfig.Disclaimer; }
        }
    }
}
