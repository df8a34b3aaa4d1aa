/*
 * Formats a numeric string with digit grouping and a chosen number of decimal places, and returns
 * NullString when the value converts to null. Any exception during formatting is swallowed and
 * also yields NullString.
 */
using System;

namespace Allemex.Core.Extension
{

    /// <summary>
    /// 货币格式化
    /// </summary>
    public static class MoneyFormatting
    {

        /// <param name="money">货币</param>
        /// <param name="AgrmRsrvSnBit">保留小数位数</param>
        /// <param name="NullString">空值替代</param>
        public static string FormatMoney(this string money, int AgrmRsrvSnBit = 2, string NullString = "")
        {
            string money_ = NullString;

            try
            {
                // Builds a composite format such as "{0:n2}", so 1234.5 becomes "1,234.50" under a
                // culture that uses commas for grouping.
                string format = @"{0:n" + AgrmRsrvSnBit + "}";

                decimal? money1 = DataConvert.ToNullableDecimal(money);

                //空值处理
                money_ = money1 == null ? NullString : string.Format(format, money1);


            }
            catch (Exception)
            {

            }
            return money_;
        }
    }
}
