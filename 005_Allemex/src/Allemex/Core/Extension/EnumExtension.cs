/*
 * Enum helpers for display text and zero-padded numeric codes.
 */
using System;
using System.ComponentModel;

namespace Allemex.Core.Extension
{
    /// <summary>
    /// 枚举扩展
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// 取枚举值的Description特性，没有时返回名称
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            // Values with no named field, such as combined flags or undefined numbers, give null
            // here, so ToString() is returned, for example "99".
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attr == null ? value.ToString() : attr.Description;
        }

        /// <summary>
        /// 枚举的整数值按format转成字符串，如 IntToString("00") 得 "01"
        /// </summary>
        public static string IntToString(this Enum value, string format = null)
        {
            // Works for any underlying integer type; 5 with "000" gives "005", and a null format
            // gives "5".
            return Convert.ToInt64(value).ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
