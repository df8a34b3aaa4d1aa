/*
 * Date and time string helpers built on DataConvert.ToNullableDateTime; the two ToStr methods
 * reformat parsable input under the invariant culture and otherwise return the input unchanged.
 */
using System;
using System.Globalization;

namespace Allemex.Core.Extension
{
    /// <summary>
    /// 日期、时间字符串的解析与格式转换
    /// </summary>
    public static class DateTimeExtension
    {
        /// <summary>
        /// 按format（为空时按常用格式）解析为可空日期
        /// </summary>
        public static DateTime? ParseDateNullValue(this string value, string format = null)
        {
            return value.ToNullableDateTime(format);
        }

        /// <summary>
        /// 按exactFormat解析后按format输出；解析不了时原样返回
        /// </summary>
        public static string ParseExactValueToStr(this string value, string exactFormat = null, string format = "yyyy-MM-dd")
        {
            DateTime? dt = value.ParseDateNullValue(exactFormat);
            return dt.HasValue ? dt.Value.ToString(format, CultureInfo.InvariantCulture) : value;
        }

        /// <summary>
        /// 时间串（如HHmmss，前导0可省略）按format输出
        /// </summary>
        public static string ParseTimeValueToStr(this string value, string exactFormat, string format)
        {
            // Zeros pad the trimmed value to exactFormat's length, so "93015" with "HHmmss"
            // becomes "093015" and is output as "09:30:15" for "HH:mm:ss"; without exactFormat no
            // padding is done.
            string time = value == null || string.IsNullOrEmpty(exactFormat) ? value : value.Trim().PadLeft(exactFormat.Length, '0');
            DateTime? dt = time.ParseDateNullValue(exactFormat);
            return dt.HasValue ? dt.Value.ToString(format, CultureInfo.InvariantCulture) : value;
        }
    }
}
