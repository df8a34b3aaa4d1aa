/*
 * Provides one shared instance, created on first access, with helpers that pull numbers out of
 * free text and format a double to a fixed number of decimals. GetDoubleValue keeps digits and the
 * first decimal point. GetIntValue keeps digits only. Both return the type's MinValue when nothing
 * numeric is found, so callers can tell that apart from a real zero. GetDoubletoString rounds
 * down, rounds up or rounds to nearest, then formats.
 */
using System.Text;
using System.Text.RegularExpressions;


namespace Velritor.plugin.Smbsncd
{
    public class NDCHelper
    {
        private static NDCHelper ndchelper;

        public NDCHelper()
        { }
        /// <summary>
        /// NDCHelper工具箱实例化方法
        /// </summary>
        public static NDCHelper Instance
        {
            get
            {
                // The instance is built on the first read of Instance and returned on every later
                // read.
                if (ndchelper == null)
                {
                    ndchelper = new NDCHelper();
                }

                return ndchelper;
            }
        }

        /// <summary>
        /// 提取字符串中的【数字】【小数点】
        /// 适用于提取金额
        /// </summary>
        public double GetDoubleValue(string str)
        {

            // double.MinValue is returned for null or empty input, or when no digit is found.
            double result = double.MinValue;

            if (!string.IsNullOrEmpty(str))
            {

                // The pattern is applied to one character at a time, so it only tests whether that
                // character is a digit.
                Regex reg = new Regex(@"^[0-9]\d*$");
                StringBuilder sb = new StringBuilder();

                foreach (char c in str.ToCharArray())
                {
                    // A digit is always kept and any other character is dropped unless it is an
                    // accepted decimal point, so "¥1,234.56元" becomes "1234.56" and parses as
                    // 1234.56.
                    if (reg.IsMatch(c.ToString()))
                    {
                        sb.Append(c);
                        continue;

                    }
                    else
                    {
                        //判断第一位是否为小数点
                        if (c == '.' && sb.Length != 0)
                        {
                            //判断一个字符串中有多少个小数点，如果是第0个，继续拼接，大于0，中断循环，得到最终金额
                            if (sb.ToString().IndexOf(".") != -1)
                            {
                                // A second decimal point ends the scan, so "1.2.3" yields 1.2; a
                                // point before any digit is skipped, so ".5" yields 5.
                                break;
                            }
                            else
                            {
                                sb.Append(c);
                                continue;
                            }

                        }
                        else
                        {
                            continue;
                        }

                    }

                }

                if (sb.ToString() != string.Empty)
                {
                    double.TryParse(sb.ToString(), out result);
                }


            }


            return result;
        }

        /// <summary>
        /// 提取字符串中的【数字】
        /// </summary>
        public int GetIntValue(string str)
        {
            // int.MinValue marks null or empty input, input with no digit, or digits that do not
            // fit in an int.
            int result = int.MinValue;
            if (!string.IsNullOrEmpty(str))
            {
                Regex reg = new Regex(@"^[0-9]\d*$");
                StringBuilder sb = new StringBuilder();

                foreach (char c in str.ToCharArray())
                {
                    if (reg.IsMatch(c.ToString()))
                    {
                        // Every digit is kept and everything else is skipped, including a decimal
                        // point, so "12.5件" yields 125 rather than 12.
                        sb.Append(c);
                    }
                }

                if (sb.ToString() != string.Empty)
                {
                    if (!int.TryParse(sb.ToString(), out result)) result = int.MinValue;
                }

            }
            return result;
        }

        /// <summary>
        /// 取某个数指定小数点后N位
        /// </summary>
        /// <param name="value">数</param>
        /// <param name="floatnum">个数</param>
        /// <param name="floattype">类型【1】向下取 【2】向上取 【3】四舍五入</param>
        /// <returns></returns>
        public string GetDoubletoString(double? value, int floatnum = -1, int floattype = 1)
        {
            string str = "";
            if (value.HasValue)
            {
                decimal result = new decimal();
                // The value goes through its string form into a decimal so that Floor, Ceiling and
                // Round below work in decimal arithmetic.
                decimal.TryParse(value.ToString(),out result);
                if (floatnum >= 0)
                {
                    int type = 1;
                    // The scale is 10 to the power floatnum, so floatnum 2 gives 100.
                    for (int i = 0; i < floatnum; i++)
                    {
                        type = type * 10;
                    }

                    if (floattype == 1)
                    {
                        // This rounds down by scaling: 3.14159 with floatnum 2 gives
                        // Floor(314.159) / 100 = 3.14.
                        result = System.Math.Floor(result * type) / type;
                    }
                    else if (floattype == 2)
                    {
                        result = System.Math.Ceiling(result * type) / type;
                    }
                    else if (floattype == 3)
                    {
                        // Math.Round on a decimal uses round-half-to-even by default, so 2.345
                        // with floatnum 2 gives 2.34.
                        result = System.Math.Round(result, floatnum);
                    }
                    // The "N" format adds group separators and pads to floatnum decimals, so
                    // 12345.6 with floatnum 2 becomes "12,345.60". Any other floattype skips both
                    // adjustments and relies on this format alone.
                    str = result.ToString("N" + floatnum);
                }
                else
                {
                    // A negative floatnum returns the plain string of the value with no rounding.
                    // A null value falls through and returns an empty string.
                    str = value.ToString();
                }


            }

            return str;
        }
    }
}
