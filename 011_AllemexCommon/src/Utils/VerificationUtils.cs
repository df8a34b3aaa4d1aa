/*
 * Validates input strings with anchored regular expressions, and every check returns false for
 * null or empty input through IsMatch. The amount and price checks add a numeric comparison after
 * the pattern. CheckIDCard adds a birth-date test through IsDate and, for 18-character numbers, a
 * weighted checksum.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Allemex.Common.Utils
{
    /// <summary>
    /// 输入格式校验
    /// </summary>
    public static class VerificationUtils
    {
        //18位身份证校验码加权因子与校验码
        private static readonly int[] IdCardWeights = { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };
        /// <summary>
        /// Indexed by the weighted sum modulo 11, so it holds 11 characters, one per remainder.
        /// </summary>
        private const string IdCardCheckCodes = "10X98765432";

        /// <summary>
        /// 手机号码：1开头的11位数字
        /// </summary>
        public static bool IsHandset(string value)
        {
            // The second digit must be 3 to 9, followed by nine more, for 11 digits in all. For
            // example, 13800000000 passes and 12345678901 fails.
            return IsMatch(value, @"^1[3-9]\d{9}$");
        }

        /// <summary>
        /// 固定电话：可带3-4位区号，7-8位号码，可带分机号
        /// </summary>
        public static bool IsTelephone(string value)
        {
            // The area code is optional and must start with 0. For example, 010-12345678-123 and
            // 1234567 both pass.
            return IsMatch(value, @"^(0\d{2,3}-?)?\d{7,8}(-\d{1,6})?$");
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        public static bool IsEmail(string value)
        {
            return IsMatch(value, @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
        }

        /// <summary>
        /// 全部小写字母
        /// </summary>
        public static bool IsLowCase(string value)
        {
            return IsMatch(value, @"^[a-z]+$");
        }

        /// <summary>
        /// 整数
        /// </summary>
        public static bool IsNumber(string value)
        {
            return IsMatch(value, @"^\d+$");
        }

        /// <summary>
        /// 小数
        /// </summary>
        public static bool IsNumber2(string value)
        {
            return IsMatch(value, @"^\d+\.\d+$");
        }

        /// <summary>
        /// 金额：整数或最多两位小数
        /// </summary>
        public static bool IsMoney(string value)
        {
            // For example, 12 and 12.5 pass, while 12.345 and .5 fail.
            return IsMatch(value, @"^\d+(\.\d{1,2})?$");
        }

        /// <summary>
        /// 申报金额：整数或最多两位小数，大于0
        /// </summary>
        public static bool IsFndsTxnDcAmt(string value)
        {
            // Because && short-circuits, Parse runs only after the pattern matched. The value 0.00
            // matches the pattern but fails the > 0 test.
            return IsMoney(value) && decimal.Parse(value, CultureInfo.InvariantCulture) > 0;
        }

        /// <summary>
        /// 净价：最多4位小数，大于0
        /// </summary>
        public static bool IsPurchasePrice(string value)
        {
            // Same shape as IsMoney but allowing up to four decimals, and 0.0000 is rejected by
            // the comparison.
            return IsMatch(value, @"^\d+(\.\d{1,4})?$") && decimal.Parse(value, CultureInfo.InvariantCulture) > 0;
        }

        /// <summary>
        /// 收益率：可为负，最多4位小数
        /// </summary>
        public static bool IsYldRto(string value)
        {
            return IsMatch(value, @"^-?\d+(\.\d{1,4})?$");
        }

        /// <summary>
        /// 密码：8-20位，须同时含字母和数字
        /// </summary>
        public static bool CheckPassword(string value)
        {
            // The lookaheads require at least one ASCII letter and one digit anywhere. Any other
            // characters also count toward the 8 to 20 length.
            return IsMatch(value, @"^(?=.*[A-Za-z])(?=.*\d).{8,20}$");
        }

        /// <summary>
        /// 身份证号：15位，或18位(出生日期与校验码有效)
        /// </summary>
        public static bool CheckIDCard(string value)
        {
            if (IsMatch(value, @"^\d{15}$"))
            {
                // A 15-digit number carries a six-digit yyMMdd birth date at index 6, read as
                // 19yy, and has no check character.
                return IsDate("19" + value.Substring(6, 6));
            }
            // Eighteen characters are required: 17 digits plus a digit or X, with an eight-digit
            // yyyyMMdd birth date at index 6.
            if (!IsMatch(value, @"^\d{17}[\dXx]$") || !IsDate(value.Substring(6, 8)))
            {
                return false;
            }
            int sum = 0;
            // Each of the first 17 digits is multiplied by its weight; for example, a first digit
            // of 1 adds 7.
            for (int i = 0; i < 17; i++)
            {
                sum += (value[i] - '0') * IdCardWeights[i];
            }
            // The check character is the code at index sum % 11, compared case-insensitively so
            // that a trailing x equals X.
            return char.ToUpperInvariant(value[17]) == IdCardCheckCodes[sum % 11];
        }

        private static bool IsDate(string yyyyMMdd)
        {
            // Requires the exact format, so a day that does not exist in that month, such as the
            // 30th of February, fails.
            return DateTime.TryParseExact(yyyyMMdd, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
        }

        private static bool IsMatch(string value, string pattern)
        {
            // Null and empty strings give false before any regex runs.
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, pattern);
        }
    }
}
