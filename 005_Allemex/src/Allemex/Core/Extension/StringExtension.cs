/*
 * Converts strings to numbers, booleans and formatted text without letting exceptions escape.
 * Blank input returns a fixed fallback: 0, null or a caller-given default. The Parse-based methods
 * log failures through Logger.LogHelper.Error before falling back, while the TryParse-based ones
 * fall back to 0 silently. ToNullableDecimal underlies the scaling, percent and format helpers,
 * and parsing follows the current culture.
 */
using System;

namespace Allemex.Core.Extension
{
    public static class StringExtension
    {
        /// <summary>
        /// 字符串转double
        /// </summary>
        public static double ToDouble(this string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                try
                {
                    // Text that cannot be parsed throws, is logged, and falls through to 0.
                    return double.Parse(value);
                }
                catch (Exception ex)
                {
                    Logger.LogHelper.Error(ex);
                }
            }
            // Blank and unparsable input both give 0, so a caller cannot tell them apart from a
            // real "0".
            return 0;
        }

        /// <summary>
        /// 字符串转double?
        /// </summary>
        public static double? ToNullableDouble(this string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                try
                {
                    return double.Parse(value);
                }
                catch (Exception ex)
                {
                    Logger.LogHelper.Error(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// 字符串转decimal
        /// </summary>
        public static decimal ToDecimal(this string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                try
                {
                    return decimal.Parse(value);
                }
                catch (Exception ex)
                {
                    Logger.LogHelper.Error(ex);
                }
            }
            return decimal.Zero;
        }

        /// <summary>
        /// 字符串转decimal?
        /// </summary>
        public static decimal? ToNullableDecimal(this string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                try
                {
                    // Blank and unparsable input both end as null, which the helpers below rely
                    // on.
                    return decimal.Parse(value);
                }
                catch (Exception ex)
                {
                    Logger.LogHelper.Error(ex);
                }
            }
            return null;
        }


        /// <summary>
        /// 字符串转null百万
        /// </summary>
        public static decimal? ToNullableMillion(this string value)
        {
            decimal? d = value.ToNullableDecimal();
            if (d.HasValue)
            {
                // Divides by 10000, so "250000" gives 25.
                return d.Value / 10000;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 字符串转null万
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static decimal? ToNullableDigit(this string value)
        {
            decimal? d = value.ToNullableDecimal();
            if (d.HasValue)
            {
                // Multiplies by 10000, so "2.5" gives 25000.
                return d.Value * 10000;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 字符串转null double万
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double? ToNullableDoubleDigit(this string value)
        {
            double? d = value.ToNullableDouble();
            if (d.HasValue)
            {
                // Same scaling as ToNullableDigit but in double, so results can carry binary
                // rounding error.
                return d.Value * 10000;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 字符串转百分比
        /// </summary>
        public static string ToPercent(this string value, int precison = 2)
        {
            decimal? d = value.ToNullableDecimal();
            if (d.HasValue)
            {
                // The "p" format multiplies by 100, so "0.1234" with precision 2 gives 12.34
                // followed by a percent sign placed according to the current culture.
                return d.Value.ToString("p" + precison);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 字符串转指定格式
        /// </summary>
        public static string ToNumberStrFormat(this string value, string foramt)
        {
            var d = value.ToNullableDecimal();
            if (d.HasValue)
            {
                try
                {
                    // An invalid format string throws, and the original text is returned instead.
                    return d.Value.ToString(foramt);
                }
                catch (Exception)
                {
                    return value;
                }
            }
            else
            {
                // Blank or unparsable input is returned unchanged, null included.
                return value;
            }
        }

        /// <summary>
        /// 字符串转指定格式
        /// </summary>
        public static string ToNumberStrFormat(this string value, string foramt, string empetyDefaultValue)
        {
            var d = value.ToNullableDecimal();
            if (d.HasValue)
            {
                try
                {
                    return d.Value.ToString(foramt);
                }
                catch (Exception ex)
                {
                    Logger.LogHelper.Error(ex);
                    return empetyDefaultValue;
                }
            }
            else
            {
                // Blank or unparsable input yields the caller's default instead of the original
                // text.
                return empetyDefaultValue;
            }
        }

        /// <summary>
        /// 字符串转长整型
        /// </summary>
        public static long Tolong(this string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                try
                {
                    
                   
                    long l = 0;
                    // TryParse does not throw on bad or out-of-range text and leaves l at 0, so
                    // such input returns 0 without being logged.
                    long.TryParse(value, out l);
                    return l;
                }
                catch (Exception ex)
                {
                    Logger.LogHelper.Error(ex);
                }
            }
            return 0;
        }

        /// <summary>
        /// 字符串转整型
        /// </summary>
        public static int ToInit(this string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                try
                {
                    
                    int l = 0;
                    // Same silent fallback for int: "3.5" or "99999999999" gives 0.
                    int.TryParse(value, out l);
                    return l;
                }
                catch (Exception ex)
                {
                    Logger.LogHelper.Error(ex);
                }
            }
            return 0;
        }

        /// <summary>
        /// 字符串转长整型
        /// </summary>
        public static long ToLong(this string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                try
                {
                    long i = 0;
                    long.TryParse(value, out i);
                    return i;
                }
                catch (Exception ex)
                {
                    Logger.LogHelper.Error(ex);
                }
            }
            return 0;
        }

        /// <summary>
        /// 字符串转null整型
        /// </summary>
        public static int? ToNullableInt(this string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                try
                {
                    // int.Parse rejects "3.5", so that input is logged and returns null.
                    return int.Parse(value);
                }
                catch (Exception ex)
                {
                    Logger.LogHelper.Error(ex);
                }
            }
            return null;
        }


        /// <summary>
        /// 字符串转bool(不区分大小写的"true"为true)
        /// </summary>
        public static bool ToBool(this string value)
        {
            bool result = false;
            if (!string.IsNullOrWhiteSpace(value))
            {
                // Only "true" in any letter case matches; surrounding spaces make the result
                // false, so " true" gives false.
                result = value.ToUpper().Equals("TRUE");

            }
            return result;
        }

        /// <summary>
        /// 恢复空
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string TrimEmpty(this string str)
        {
            var result = str;
            // Whitespace-only input is returned untrimmed, unlike SafeTrim, so "  " stays "  " and
            // null stays null.
            if (!string.IsNullOrWhiteSpace(str))
            {
                result = str.Trim();
            }
            return result;
        }


    }
}
