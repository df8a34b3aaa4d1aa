/*
 * Returns the current time shifted from UTC by offsetHours as HHmmss; for example, 01:30:00 UTC
 * with offset 8 gives "093000".
 */
using System;

namespace Allemex.Communication
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// 指定时区(UTC+offsetHours)的当前时间，格式HHmmss
        /// </summary>
        public static string NowTime(int offsetHours)
        {
            return DateTime.UtcNow.AddHours(offsetHours).ToString("HHmmss");
        }
    }
}
