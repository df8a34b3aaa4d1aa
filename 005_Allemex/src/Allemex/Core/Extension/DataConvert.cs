/*
 * Lenient conversions that return null or a caller default instead of throwing on null, DBNull,
 * blank or unparsable input. Decimal and int share ToNullableDecimal, and both DateTime forms
 * share ToNullableDateTime. ConvertT copies same-named public properties by reflection.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace Allemex.Core.Extension
{
    /// <summary>
    /// 数据类型转换（空值、格式错误时返回默认值或null，不抛异常）
    /// </summary>
    public static class DataConvert
    {
        private static readonly string[] DateFormats = { "yyyyMMdd", "yyyyMMddHHmmss", "yyyy-MM-dd", "yyyy/MM/dd", "yyyy-MM-dd HH:mm:ss", "yyyy/MM/dd HH:mm:ss" };

        public static decimal Object2Decimal(this object o, decimal defaultValue = 0)
        {
            return o.ToNullableDecimal() ?? defaultValue;
        }

        public static decimal? ToNullableDecimal(this object o)
        {
            if (o == null || o is DBNull)
            {
                return null;
            }
            if (o is decimal)
            {
                return (decimal)o;
            }
            string s = o as string;
            if (s == null)
            {
                try
                {
                    // Non-string values such as int or bool go through Convert; NaN, out-of-range
                    // or non-convertible values throw and become null.
                    return Convert.ToDecimal(o, CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            decimal d;
            // NumberStyles.Any allows currency symbols, group separators, parentheses and
            // exponents; under en-US, " (1,234.5) " is trimmed and parsed to -1234.5.
            return decimal.TryParse(s.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : (decimal?)null;
        }

        public static int Object2Int(this object o, int defaultValue = 0)
        {
            decimal? d = o.ToNullableDecimal();
            // The range check avoids an overflow on the cast, which truncates toward zero: "3.9"
            // gives 3, "-3.9" gives -3, and "3e10" gives defaultValue.
            return d.HasValue && d.Value >= int.MinValue && d.Value <= int.MaxValue ? (int)d.Value : defaultValue;
        }

        public static double Object2Double(this object o, double defaultValue = 0)
        {
            if (o is double)
            {
                return (double)o;
            }
            double d;
            // Non-double input is turned into a string and parsed again, so decimal 1.5 becomes
            // "1.5" and then 1.5; DBNull becomes an empty string and yields defaultValue.
            string s = o == null ? null : Convert.ToString(o, CultureInfo.CurrentCulture);
            return s != null && double.TryParse(s.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : defaultValue;
        }

        public static string Convert2String(this object o, string format = null)
        {
            if (o == null)
            {
                return string.Empty;
            }
            IFormattable f = o as IFormattable;
            // format applies only to IFormattable values: 1234.5m with "N2" gives "1,234.50" under
            // en-US; without a format, or for other types, plain ToString is used.
            return f != null && !string.IsNullOrEmpty(format) ? f.ToString(format, CultureInfo.CurrentCulture) : o.ToString();
        }

        public static DateTime Convert2DateTime(this object o, DateTime defaultValue = default(DateTime))
        {
            return o.ToNullableDateTime() ?? defaultValue;
        }

        /// <summary>
        /// 转换为可空日期；format为空时依次按常用格式解析
        /// </summary>
        public static DateTime? ToNullableDateTime(this object o, string format = null)
        {
            if (o is DateTime)
            {
                return (DateTime)o;
            }
            string s = o == null ? null : o.ToString().Trim();
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }
            DateTime dt;
            if (!string.IsNullOrEmpty(format))
            {
                // An explicit format allows only that exact invariant pattern, with no fallback to
                // the list or to culture parsing.
                return DateTime.TryParseExact(s, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) ? dt : (DateTime?)null;
            }
            if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
            {
                return dt;
            }
            return null;
        }

        public static DateTime? ParseDateTime(this string s)
        {
            return s.ToNullableDateTime();
        }

        /// <summary>
        /// 把source的同名可读属性赋给target的同名可写属性（类型须可赋值）；ignoreNull为true时不复制null值
        /// </summary>
        public static T ConvertT<T>(this object source, T target, bool ignoreNull = false)
        {
            // Nothing is copied if either argument is null; target comes back as given.
            if (source == null || target == null)
            {
                return target;
            }
            foreach (PropertyInfo sp in source.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                PropertyInfo tp = target.GetType().GetProperty(sp.Name, BindingFlags.Instance | BindingFlags.Public);
                // Skips names missing on target, unreadable sources, read-only targets, indexers,
                // and types the target cannot accept; a string source can still fill an object
                // property.
                if (tp == null || !sp.CanRead || !tp.CanWrite || sp.GetIndexParameters().Length > 0
                    || !tp.PropertyType.IsAssignableFrom(sp.PropertyType))
                {
                    continue;
                }
                object value = sp.GetValue(source, null);
                if (value != null || !ignoreNull)
                {
                    // With ignoreNull, a null source value leaves the target's current value in
                    // place.
                    tp.SetValue(target, value, null);
                }
            }
            return target;
        }
    }
}
