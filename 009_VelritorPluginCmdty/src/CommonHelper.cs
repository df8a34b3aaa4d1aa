/*
 * Static helpers for price entry and display. They cover string validators for numbers, tick
 * divisibility and date ranges, and tolerant converters that turn objects or strings into double,
 * decimal or int with 0 or -1 fallbacks. The price formatters use the tick size's count of
 * fraction digits, taken from GetDecimalDigit, to split a quoted price into three text pieces or
 * to round it. GetBlockPriceList builds on GetBlockPrice, and SetSameDigit builds on GetInteger
 * and SetDecimal. The class also clamps prices between limit values, picks a pricing-method code
 * by currency, copies objects through an XML round trip and scans public property values. It keeps
 * one static map of window start points, shared by all callers, so that each new window is offset
 * from the ones already open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Xml.Serialization;
using Allemex.Core.Extension;
using Allemex.Common.PropertyAttribute;
using System.Reflection;
using Allemex.Core.Logger;

namespace Velritor.Plugin.Cmdty
{
    public class CommonHelper
    {
        /// <summary>
        /// 合法数字
        /// </summary>
        public static bool ValidNum(string number)
        {
            // True only for a non-empty string that double.TryParse accepts in the current
            // culture, so "1e3" or "-2.5" pass while "" and "abc" fail; the parsed value itself is
            // discarded.
            if (!string.IsNullOrEmpty(number))
            {
                double tmp = 0;
                if (double.TryParse(number, out tmp))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 有效整数
        /// </summary>
        public static bool ValidIntegerNumber(string number)
        {
            // Only the '.' character is checked, so any text double.TryParse accepts without a dot
            // counts as an integer, for example "42" or "1e3", while "42.0" does not.
            if (string.IsNullOrEmpty(number))
            {
                return false;
            }
            else
            {
                return !number.Contains(".") && ValidNum(number);
            }
        }
        /// <summary>
        /// 是否为负数
        /// </summary>
        public static bool ValidnNgativeNum(string number)
        {
            // An unparsable string returns false here, so callers pair this with ValidNum to
            // reject it; "-0" parses to negative zero, which is not below zero, so it is not
            // treated as negative.
            double tmp = 0;
            if (double.TryParse(number, out tmp))
            {
                if (tmp < 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 有效非负数
        /// </summary>
        public static bool ValidPositiveNumber(string number)
        {
            // Zero passes: "0" parses and is not negative, so the result is true.
            return !ValidnNgativeNum(number) && ValidNum(number);
        }
        /// <summary>
        ///  有效非负整数
        /// </summary>
        public static bool ValidPositiveIntegerNumber(string number)
        {
            // Accepts "0" and "15" but rejects "-3", "2.5" and the empty string.
            return !ValidnNgativeNum(number) && ValidIntegerNumber(number) && ValidNum(number);
        }
        /// <summary>
        /// 日期是否在两日期之间
        /// </summary>
        public static bool ValidDateInArea(DateTime firstDate, DateTime? secondDate, DateTime? selectDate)
        {
            // Only the date parts are compared, and both nullable dates must have values or the
            // result is false. When secondDate is on or after firstDate, selectDate must fall
            // inside that closed range; when secondDate is earlier, only the lower bound firstDate
            // applies. Example: with firstDate on day 10 and secondDate on day 5, a selectDate on
            // day 12 counts as in range.
            bool inArea = false;
            if (secondDate.HasValue && selectDate.HasValue)
            {
                if (secondDate.Value.Date >= firstDate.Date)
                {
                    if (secondDate.Value.Date >= selectDate.Value.Date)
                    {
                        if (selectDate.Value.Date >= firstDate.Date)
                        {
                            inArea = true;
                        }
                    }
                }
                else
                {
                    if (selectDate.Value.Date >= firstDate.Date)
                    {
                        inArea = true;
                    }
                }
            }
            return inArea;
        }
        /// <summary>
        /// 数字整除
        /// </summary>
        public static bool ValidNumberDivisible(decimal tick, string number)
        {
            // Text the converter cannot read returns false. Divisibility means price / tick has no
            // fractional part in decimal arithmetic: with tick 0.5, "2.5" gives 5 (true) and "2.3"
            // gives 4.6 (false). A tick of zero makes the division throw DivideByZeroException.
            bool divisible = false;
            decimal price = 0.0M;
            decimal? tempPrice = DataConvert.ToNullableDecimal(number);
            if (!tempPrice.HasValue)
            {
                return false;
            }
            price = tempPrice.Value;
            if (price / tick == Math.Floor(price / tick))
            {
                divisible = true;
            }
            return divisible;
        }
        /// <summary>
        /// 有效非负数字且整除
        /// </summary>
        public static bool ValidPositiveNumberDivisible(decimal tick, string number)
        {
            // ValidNum runs first, so an unparsable string short-circuits before it reaches the
            // divisibility check.
            return ValidNum(number) && !ValidnNgativeNum(number) && ValidNumberDivisible(tick, number);
        }
        /// <summary>
        /// 取字符串对
        /// </summary>
        public static List<string> GetPairList(string tempStr, string splitStr = ";")
        {
            // Always returns exactly two slots. Null input gives [null, null]; text without the
            // separator gives [text, null]; pieces after the second are ignored, so "a;b;c" gives
            // ["a", "b"] and "a;" gives ["a", ""].
            List<string> result = new List<string> { null, null };
            if (tempStr != null)
            {
                if (tempStr.Contains(splitStr))
                {
                    string[] a = tempStr.Split(new string[] { splitStr }, StringSplitOptions.None);
                    result[0] = a[0];
                    result[1] = a[1];
                }
                else
                {
                    result[0] = tempStr;
                }
            }
            return result;
        }
        /// <summary>
        /// 获取剩余款定价方式
        /// </summary>
        public static string GetBulkCmdtyBsnSPrcMtdCd(string bulkCmdtyBsnSPrcMtdCd)
        {
            // Text containing ";" yields its second piece, so "01;02" returns "02"; text without
            // it is returned as is. A null argument throws NullReferenceException at the Contains
            // call.
            string value = bulkCmdtyBsnSPrcMtdCd;
            if (bulkCmdtyBsnSPrcMtdCd.Contains(";"))
            {
                value = GetPairList(bulkCmdtyBsnSPrcMtdCd)[1];
            }
            return value;
        }
        /// <summary>
        /// 取数
        /// </summary>
        public static double GetNumber(object number)
        {
            // Null input, or input whose text is empty, yields 0. A boxed double is unboxed
            // directly; any other type, float and decimal included, is converted from its trimmed
            // ToString text by DataConvert.Object2Double.
            double result = 0;
            if (number != null && !string.IsNullOrEmpty(number.ToString()))
            {
                if (number.GetType() == typeof(double))
                {
                    result = (double)number;
                }
                else
                {
                    result = DataConvert.Object2Double(number.ToString().Trim());
                }
            }
            return result;
        }
        public static decimal GetDecimalNumber(object number)
        {
            // Same shape as GetNumber but for decimal: a boxed decimal is unboxed, and anything
            // else goes through its trimmed text. If DataConvert.ToNullableDecimal returns null,
            // reading .Value throws InvalidOperationException instead of yielding 0. A boxed
            // double, as passed down from the double overload of GetBlockPriceList, takes the text
            // path.
            decimal result = 0;
            if (number != null && !string.IsNullOrEmpty(number.ToString()))
            {
                if (number.GetType() == typeof(decimal))
                {
                    result = (decimal)number;
                }
                else
                {
                    result = DataConvert.ToNullableDecimal(number.ToString().Trim()).Value;
                }
            }
            return result;
        }

        public static decimal GetDecimalNumber(string number)
        {
            // Unlike the object overload, this never throws: null, empty or unparsable text all
            // give 0, because decimal.TryParse sets its out value to zero on failure.
            decimal result = 0;
            if (!string.IsNullOrEmpty(number))
            {
                decimal.TryParse(number, out result);
            }
            return result;
        }

        /// <summary>
        /// 将指定时间转换为本地日期时间
        /// </summary>
        /// <param name="timeStamp">系统时间</param>
        /// <returns>返回本地时间</returns>
        public static DateTime ConvertStringToDateTime(string timeStamp)
        {
            // Treats the string as milliseconds since the Unix epoch. Appending "0000" multiplies
            // by 10,000, turning milliseconds into 100-nanosecond ticks, so "1000" becomes
            // 10,000,000 ticks, one second after the start. The start is shifted by the current
            // time zone before the span is added. Text that does not parse as a long, such as
            // "1.5", leaves lTime at 0 and returns the start itself.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = 0;
            long.TryParse(timeStamp + "0000", out lTime);
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }

        /// <summary>
        /// 拆分,返回相邻的四个国际标准报价区间
        /// </summary>
        /// <param name="msgprice"></param>
        /// <param name="minChangePrice"></param>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <param name="str3"></param>
        public static void GetBlockPrice(string msgprice, object minChangePrice, out string str1, out string str2, out string str3)
        {
            // Splits a positive price into three text pieces, str1, str2 and str3, whose
            // boundaries move left as the tick grows. All three are emptied first because out
            // parameters must be assigned on every path, including a tick above 500, where no
            // branch matches.
            str1 = "";//标
            str2 = "";//头
            str3 = "";//尾

            string intRsult = string.Empty;
            string decimalResult = string.Empty;
            List<int> list = new List<int>();
            // msgprice resolves to the string overload, which yields 0 for bad text, while
            // minChangePrice goes through the object overload. Both calls sit outside the try, so
            // their exceptions are not wrapped.
            decimal price = GetDecimalNumber(msgprice);
            decimal minChg = GetDecimalNumber(minChangePrice);
            // IsInteger pads the integer part to at least two digits and the fraction to at least
            // two, so "5" gives "05" and "00", and "123.4" gives "123" and "40"; the branches
            // below rely on those minimum lengths.
            bool isInt = IsInteger(msgprice, out intRsult, out decimalResult);
            try
            {
                // A price of zero or below, including unreadable text, produces str2 "na" with
                // str1 and str3 left empty.
                if (price > 0)
                {
                    // list[1] is the tick's number of fraction digits after trailing zeros are
                    // dropped, and every branch cuts the fraction to that precision. The tick size
                    // decides how many integer digits move into str2.
                    list = GetDecimalDigit(minChg.ToString());
                    if (minChg <= 0.05M)
                    {
                        // Ticks up to 0.05: str1 is the integer part without leading zeros plus
                        // ".", str2 the first two fraction digits and str3 any further digits up
                        // to the tick precision. Example: "123.4567" with tick 0.001 (list[1] = 3)
                        // gives "123.", "45" and "6"; the 7 beyond the precision is dropped.
                        str1 = intRsult.TrimStart('0');
                        if (!string.IsNullOrEmpty(str1))
                        {
                            str1 += ".";
                        }
                        else if (!isInt)
                        {
                            // A price below one, such as "0.25", has an all-zero integer part that
                            // trims to nothing, so "0." is used as the prefix instead.
                            str1 = "0.";
                        }
                        if (decimalResult.Length > 1)
                        {
                            str2 = decimalResult.Substring(0, 2);
                            if ((decimalResult.Length > 2) && (list[1] > 1))
                            {
                                if (list[1] > decimalResult.Length)
                                {
                                    // When the tick is finer than the written fraction, the
                                    // fraction is zero-padded first: "1.234" with tick 0.0001
                                    // gives str3 "40".
                                    str3 = decimalResult.PadRight(list[1], '0').Substring(2, list[1] - 2);
                                }
                                else
                                {
                                    str3 = decimalResult.Substring(2, list[1] - 2);
                                }
                            }
                        }
                        else
                        {
                            str2 = decimalResult;
                        }
                    }
                    else if (minChg <= 0.5M)
                    {
                        // Ticks above 0.05 up to 0.5: the last integer digit and the first
                        // fraction digit form str2, the integer digits before them form str1, and
                        // the remaining fraction up to the tick precision forms str3. Example:
                        // "123.45" with tick 0.25 gives "12", "3.4" and "5".
                        if (intRsult.Length > 1)
                        {
                            str1 = intRsult.Substring(0, intRsult.Length - 1);
                            string mmid = intRsult.Substring(intRsult.Length - 1, 1);
                            string mmenddecimal = decimalResult.Substring(0, 1);
                            str1 = str1.TrimStart('0');
                            str2 = mmid + "." + mmenddecimal;
                            if ((decimalResult.Length > 1) && (list[1] > 0))
                            {
                                if (list[1] > decimalResult.Length)
                                {
                                    str3 = decimalResult.PadRight(list[1], '0').Substring(1, list[1] - 1);
                                }
                                else
                                {
                                    str3 = decimalResult.Substring(1, list[1] - 1);
                                }
                            }
                        }
                    }
                    else if (minChg <= 5)
                    {
                        // Ticks above 0.5 up to 5: the last two integer digits form str2 and the
                        // rest form str1, with leading zeros kept, so "5" gives "" and "05". A
                        // fractional tick adds "." plus the fraction cut or padded to the tick
                        // precision. Example: "3456.7" with tick 2.5 gives "34", "56" and ".7".
                        if (intRsult.Length > 1)
                        {
                            str1 = intRsult.Substring(0, intRsult.Length - 2);
                            str2 = intRsult.Substring(intRsult.Length - 2);
                        }
                        else if (intRsult.Length == 1)
                        {
                            str2 = intRsult;
                        }
                        if (list[1] > 0)
                        {
                            string tmpDecimalResult = list[1] > decimalResult.Length ? decimalResult.PadRight(list[1], '0').Substring(0, list[1]) : decimalResult.Substring(0, list[1]);
                            str3 = "." + tmpDecimalResult;
                        }
                    }
                    else if (minChg <= 50)
                    {
                        // Ticks above 5 up to 50: the last integer digit moves to str3, the two
                        // digits before it form str2 and the rest form str1. Example: "12345" with
                        // tick 10 gives "12", "34" and "5"; a two-digit integer part puts its
                        // first digit in str2.
                        if (intRsult.Length > 0)
                        {
                            string mmtailstr = intRsult.Substring(intRsult.Length - 1, 1);
                            if (intRsult.Length > 2)
                            {
                                str1 = intRsult.Substring(0, intRsult.Length - 3);
                                str2 = intRsult.Substring(intRsult.Length - 3, 2);
                            }
                            else if (intRsult.Length == 2)
                            {
                                str2 = intRsult.Substring(0, 1);
                            }
                            if (list[1] > 0)
                            {
                                string tmpDecimalResult = list[1] > decimalResult.Length ? decimalResult.PadRight(list[1], '0').Substring(0, list[1]) : decimalResult.Substring(0, list[1]);
                                str3 = mmtailstr + "." + tmpDecimalResult;
                            }
                            else
                            {
                                str3 = mmtailstr;
                            }
                        }
                    }
                    else if (minChg <= 500)
                    {
                        // Ticks above 50 up to 500: the last two integer digits move to str3 and
                        // the two before them form str2. Example: "123456" with tick 100 gives
                        // "12", "34" and "56". With exactly three digits, str2 takes the last two
                        // and str3 the first, so "123" gives "", "23" and "1".
                        string mmbodystr = string.Empty;
                        if (intRsult.Length > 3)
                        {
                            str1 = intRsult.Substring(0, intRsult.Length - 4);
                            str2 = intRsult.Substring(intRsult.Length - 4, 2);
                            mmbodystr = intRsult.Substring(intRsult.Length - 2, 2);
                        }
                        else if (intRsult.Length == 3)
                        {
                            str2 = intRsult.Substring(1, 2);
                            mmbodystr = intRsult.Substring(0, 1);
                        }
                        else
                        {
                            mmbodystr = intRsult;
                        }
                        if (list[1] > 0)
                        {
                            string tmpDecimalResult = list[1] > decimalResult.Length ? decimalResult.PadRight(list[1], '0').Substring(0, list[1]) : decimalResult.Substring(0, list[1]);
                            str3 = mmbodystr + "." + tmpDecimalResult;
                        }
                        else
                        {
                            str3 = mmbodystr;
                        }
                    }
                }
                else
                {
                    str2 = "na";
                }
            }
            catch (Exception ex)
            {
                // The outputs are cleared, then the error is rethrown wrapped in a plain Exception
                // whose message embeds the full text of the original.
                str1 = "";//标
                str2 = "";//头
                str3 = "";//尾
                throw new Exception("Error In GetBlockPrice()" + ex);
                
            }
        }

        /// <summary>
        /// 拆分报价区间
        /// </summary>
        /// <param name="msgprice"></param>
        /// <param name="minChangePrice"></param>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <param name="str3"></param>
        public static void SplitBlockPrice(string msgprice, double minChangePrice, out string str1, out string str2, out string str3)
        {
            // Same splitting idea as GetBlockPrice, with three differences: the fraction is
            // normalised to exactly the tick precision, the tick thresholds are strict, so a tick
            // of exactly 0.05 falls into the second branch, and errors are logged and swallowed
            // with all outputs empty.
            str1 = "";//标
            str2 = "";//头
            str3 = "";//尾
            string rValue = string.Empty;
            string decimalResult = string.Empty;
            List<int> list = new List<int>();
            decimal price = GetDecimalNumber(msgprice);
            //去除首尾的“0”
            msgprice = msgprice.Contains(".") ? msgprice.Trim('0') : msgprice.TrimStart('0');
            if (msgprice.StartsWith("."))
            {
                // Restores the zero that trimming strips from values below one: "0.25" becomes
                // ".25", then "0.25" again.
                msgprice = "0" + msgprice;
            }
            string[] strprt = msgprice.Split('.');
            rValue = strprt[0]; //整数部分
            try
            {
                if (price > 0)
                {
                    list = GetDecimalDigit(minChangePrice.ToString());
                    if (strprt.Count() > 1)
                    {
                        // The fraction is forced to exactly list[1] digits: shorter fractions are
                        // zero-padded, and longer ones keep only their last list[1] digits, so
                        // fraction "4567" with tick 0.01 becomes "67".
                        if (strprt[1].Length < list[1])
                        {
                            decimalResult = strprt[1].PadRight(list[1], '0');
                        }
                        else if (strprt[1].Length > list[1])
                        {
                            decimalResult = strprt[1].Substring(strprt[1].Length - list[1]);
                        }
                        else
                        {
                            decimalResult = strprt[1];
                        }
                    }
                    else
                    {
                        // This branch has only one piece, so the fraction is all zeros up to the
                        // tick precision.
                        decimalResult = string.Empty.PadRight(list[1], '0');
                    }
                    // Ticks below 0.05: str1 is the bare integer part, str2 the first two fraction
                    // digits and str3 the rest. Example: "12.3456" with tick 0.0001 gives "12",
                    // "34" and "56".
                    if (minChangePrice < 0.05)
                    {
                        str1 = rValue;//标
                        str2 = decimalResult;//头
                        if (decimalResult.Length > 2)
                        {
                            str2 = decimalResult.Substring(0, 2);
                            str3 = decimalResult.Substring(2, decimalResult.Length - 2);
                        }
                        else
                        {
                            str2 = decimalResult;//标
                        }

                    }
                    else if (minChangePrice < 0.5)
                    {
                        // Ticks from 0.05 to below 0.5: the last integer digit and the first
                        // fraction digit form str2. Example: "123.45" with tick 0.05 gives "12",
                        // "3.4" and "5". A one-digit integer part stays in str1 and also starts
                        // str2, so "5.25" gives "5", "5.2" and "5".
                        str1 = rValue;//标
                        string mmtailstr = rValue;
                        string mmmiddecimal = decimalResult;
                        if (rValue.Length > 1)
                        {
                            str1 = rValue.Substring(0, rValue.Length - 1);
                            mmtailstr = rValue.Substring(rValue.Length - 1, 1);
                        }
                        if (decimalResult.Length > 1)
                        {
                            mmmiddecimal = decimalResult.Substring(0, 1);
                            str3 = decimalResult.Substring(1, list[1] - 1);
                        }
                        if (!string.IsNullOrEmpty(mmmiddecimal))
                        {
                            str2 = mmtailstr + "." + mmmiddecimal;
                        }
                        else
                        {
                            str2 = mmtailstr;
                        }
                    }
                    else if (minChangePrice < 5)
                    {
                        // Ticks from 0.5 to below 5: integer parts longer than two digits split
                        // into str1 and a two-digit str2, and shorter ones go whole into str2. A
                        // non-empty normalised fraction becomes str3 with a leading ".".
                        if (rValue.Length > 2)
                        {
                            str1 = rValue.Substring(0, rValue.Length - 2);
                            str2 = rValue.Substring(rValue.Length - 2);
                        }
                        else
                        {
                            str2 = rValue;
                        }
                        if (!string.IsNullOrEmpty(decimalResult))
                        {
                            str3 = "." + decimalResult;
                        }

                    }
                    else if (minChangePrice < 50)
                    {
                        // Ticks from 5 to below 50: the last integer digit starts str3; with three
                        // or more digits, the two before it form str2 and the rest form str1,
                        // while a two-digit part puts its first digit in str2.
                        string mmtailstr = rValue.Substring(rValue.Length - 1, 1);
                        if (rValue.Length >= 3)
                        {
                            str1 = rValue.Substring(0, rValue.Length - 3);
                            str2 = rValue.Substring(rValue.Length - 3, 2);
                        }
                        else if (rValue.Length == 2)
                        {
                            str2 = rValue.Substring(rValue.Length - 2, 1);
                        }
                        if (!string.IsNullOrEmpty(decimalResult))
                        {
                            str3 = mmtailstr + "." + decimalResult;
                        }
                        else
                        {
                            str3 = mmtailstr;
                        }
                    }
                    else if (minChangePrice < 500)
                    {
                        // Ticks from 50 to below 500: the last two integer digits start str3 and
                        // the two before them form str2; a three-digit part puts its first digit
                        // in str2, so "123" gives "", "1" and "23".
                        string mmbodystr = string.Empty;
                        if (rValue.Length >= 4)
                        {
                            str1 = rValue.Substring(0, rValue.Length - 4);
                            str2 = rValue.Substring(rValue.Length - 4, 2);
                            mmbodystr = rValue.Substring(rValue.Length - 2, 2);
                        }
                        else if (rValue.Length == 3)
                        {
                            str2 = rValue.Substring(rValue.Length - 3, 1);
                            mmbodystr = rValue.Substring(rValue.Length - 2, 2);
                        }
                        else
                        {
                            mmbodystr = rValue;
                        }
                        if (!string.IsNullOrEmpty(decimalResult))
                        {
                            str3 = mmbodystr + "." + decimalResult;
                        }
                        else
                        {
                            str3 = mmbodystr;
                        }
                    }
                }
                else
                {
                    str2 = "na";
                }

            }
            catch (Exception ex)
            {
                str1 = "";//标
                str2 = "";//头
                str3 = "";//尾
                // The error is only logged, so the caller receives three empty strings, the same
                // result as a tick of 500 or more.
                LogHelper.Error("拆分报价行情数据报错", ex);
            }
        }

        /// <summary>
        /// 拆分,返回相邻的四个国际标准报价区间
        /// </summary>
        /// <param name="msgprice"></param>
        /// <param name="minChangePrice"></param>
        /// <returns></returns>
        public static void GetBlockPriceList(string msgprice, double minChangePrice, out List<string> strList)
        {
            // Always yields five entries, in the order str1, str2, rMid, str3, tail, with empty
            // strings in unused slots. The head from GetBlockPrice is spread over the middle three
            // by its length: "3.4" gives "3", "." and "4"; "45" gives "4", "" and "5"; a
            // one-character head goes to the fourth slot; any other length leaves all three empty.
            strList = new List<string>();
            string rTail = string.Empty;
            string str1 = string.Empty;
            string str2 = string.Empty;
            string rMid = string.Empty;

            string str3 = string.Empty;
            string tail = string.Empty;
            // The double tick is boxed to object, so GetBlockPrice converts it through its text
            // rather than unboxing it. Exceptions from GetBlockPrice propagate to the caller.
            GetBlockPrice(msgprice, minChangePrice, out str1, out rTail, out tail);
            if (!string.IsNullOrEmpty(rTail))
            {
                char[] mmchars = rTail.ToCharArray();
                if (mmchars.Length == 3)
                {
                    str2 = mmchars[0].ToString();
                    rMid = mmchars[1].ToString();
                    str3 = mmchars[2].ToString();
                }
                else if (mmchars.Length == 2)
                {
                    str2 = mmchars[0].ToString();
                    str3 = mmchars[1].ToString();
                }
                else if (mmchars.Length == 1)
                {
                    str3 = rTail;
                }
            }
            strList.AddRange(new List<string> { str1, str2, rMid, str3, tail });
        }

        /// <summary>
        /// 拆分,返回相邻的四个国际标准报价区间
        /// </summary>
        /// <param name="msgprice"></param>
        /// <param name="minChangePrice"></param>
        /// <returns></returns>
        public static void GetBlockPriceList(string msgprice, decimal minChangePrice, out List<string> strList)
        {
            // Same as the double overload, except that GetBlockPrice unboxes the boxed decimal
            // tick directly.
            strList = new List<string>();
            string rTail = string.Empty;
            string str1 = string.Empty;
            string str2 = string.Empty;
            string rMid = string.Empty;

            string str3 = string.Empty;
            string tail = string.Empty;
            GetBlockPrice(msgprice, minChangePrice, out str1, out rTail, out tail);
            if (!string.IsNullOrEmpty(rTail))
            {
                char[] mmchars = rTail.ToCharArray();
                if (mmchars.Length == 3)
                {
                    str2 = mmchars[0].ToString();
                    rMid = mmchars[1].ToString();
                    str3 = mmchars[2].ToString();
                }
                else if (mmchars.Length == 2)
                {
                    str2 = mmchars[0].ToString();
                    str3 = mmchars[1].ToString();
                }
                else if (mmchars.Length == 1)
                {
                    str3 = rTail;
                }
            }
            strList.AddRange(new List<string> { str1, str2, rMid, str3, tail });
        }

        /// <summary>
        /// 判断价格是否为整数
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private static bool IsInteger(string number, out string integerPart, out string decimalPart)
        {
            // PadLeft and PadRight only lengthen, never cut. Non-numeric text without a dot gives
            // "00" and "00"; text with a dot is split even when it is not a number, and only the
            // first two pieces are used.
            bool isInteger = ValidIntegerNumber(number);
            if (isInteger)
            {
                integerPart = number.PadLeft(2, '0');
                decimalPart = "00";
            }
            else if (!string.IsNullOrEmpty(number) && number.Contains("."))
            {
                var numberArray = number.Split('.');
                integerPart = numberArray[0].PadLeft(2, '0');
                decimalPart = numberArray[1].PadRight(2, '0');
            }
            else
            {
                integerPart = "00";
                decimalPart = "00";
            }
            return isInteger;
        }
        /// <summary>
        /// 按最小变动价位的小数位数对价格取整
        /// </summary>
        /// <param name="minPrcChange">最小变动价位</param>
        /// <param name="number">价格</param>
        /// <param name="operateBl">true 向下取整，false 向上取整</param>
        /// <returns></returns>
        public static string GetLmeVwap(string minPrcChange, decimal number, bool operateBl)
        {
            // The tick's fraction-digit count sets the rounding step; with none, the value is
            // floored or ceiled to a whole number, so 12.7 gives "12" or "13".
            List<int> list = GetDecimalDigit(minPrcChange);
            if (list[1] == 0)
            {
                if (operateBl)
                {
                    return Math.Floor(number).ToString();
                }
                else
                {
                    return Math.Ceiling(number).ToString();
                }
            }
            string result = "";
            // result is still empty, so zeroindex is always -1, and the check below compares the
            // whole text length with the tick's fraction digits. A price with no dot, or with no
            // more characters than that count, is returned unchanged.
            int zeroindex = result.IndexOf(".");
            string price = number.ToString();

            //去掉最长小数位后非0的部分
            if (!price.Contains(".") || price.Length <= list[1] + zeroindex + 1)
            {
                return price;
            }
            else
            {
                // p is 10 raised to the fraction-digit count; scaling, flooring or ceiling, and
                // dividing back trims the value to that precision. Example: tick "0.05" and
                // 12.3456 give 1234.56, then 12.34 when rounding down or 12.35 when rounding up.
                int p = 1;
                for (int i = 0; i < list[1]; i++)
                    p *= 10;

                if (operateBl)
                {
                    decimal temp = Math.Floor(number * p) / (decimal)p;
                    result = temp.ToString();
                }
                else
                {
                    result = (Math.Ceiling(number * p) / (decimal)p).ToString();
                }
                return result;
            }
        }

        /// <summary>
        /// 让两个数字保持相同的精度
        /// </summary>
        public static string SetSameDigit(string minPrcChange, string number)
        {
            // result starts as minPrcChange, which is returned unchanged when number is null or
            // minPrcChange does not parse. A tick of 1 or more rounds number to a whole number
            // half away from zero: "3.5" gives "4", and unparsable text gives "-1" from
            // GetInteger. A smaller tick rounds it to the tick's fraction digits, so "0.01" with
            // "3.456" gives "3.46".
            string result = minPrcChange;
            if (null != number)
            {
                double value = 0;
                try
                {
                    if (IsNumber(minPrcChange, out value))
                    {
                        if (value >= 1.0)
                        {
                            result = GetInteger(number).ToString();
                        }
                        else
                        {
                            result = SetDecimal(GetDecimalDigit(minPrcChange)[1], number);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the inner exception's message is carried into the new one.
                    throw new Exception("设置两个数相同位数:" + ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// 第一个参数<1，则decimalDigit大于0；第一参数大于等于1，则decimaldigit等于0
        /// </summary>
        /// <param name="decimalDigit"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string SetDecimal(int decimalDigit, string number)
        {
            // Text with a dot is rounded half away from zero to decimalDigit places, so "2.345"
            // with 2 gives "2.35". Text without a dot gets "." and decimalDigit zeros appended to
            // its parsed value, so "7" with 2 gives "7.00" and unparsable text gives "0.00"; with
            // decimalDigit 0 it is returned as is. A null number throws at the Contains call.
            decimal value = GetDecimalNumber(number);
            string result = number;
            if (number.Contains("."))
            {
                result = Math.Round(value, decimalDigit, MidpointRounding.AwayFromZero).ToString();
            }
            else if (decimalDigit > 0)
            {
                result = value.ToString() + "." + "0".PadRight(decimalDigit, '0');
            }
            return result;
        }

        /// <summary>
        /// 按照整数和小数进行分割, 获取小数部分的精度
        /// </summary>
        /// <param name="number">可能含有小数数的数</param>
        /// <returns></returns>
        private static List<int> GetDecimalDigit(string number)
        {
            // Returns [integer-part length, fraction-digit count]. Trailing zeros are trimmed
            // before splitting, and the dot stops the trim from reaching the integer part: "0.050"
            // gives [1, 2], "10.0" gives [2, 0] and "25" gives [2, 0]. Callers here use only the
            // second entry.
            List<int> result = new List<int>();
            if (number.Contains("."))
            {
                string[] numberArray = number.TrimEnd('0').Split('.');
                result.Add(numberArray[0].Count());
                result.Add(numberArray[1].Count());
            }
            else
            {
                result.Add(number.Length);
                result.Add(0);
            }
            return result;
        }


        /// <summary>
        /// 四舍五入取整
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static int GetInteger(object number)
        {
            // Unparsable input returns -1, the same value a parsed -1 gives. Rounding is half away
            // from zero, so 2.5 gives 3 and -2.5 gives -3. A null argument throws at ToString.
            double value = -1;
            int result = -1;
            if (IsNumber(number.ToString(), out value))
            {
                result = (int)Math.Round(value, MidpointRounding.AwayFromZero);
            }
            return result;
        }

        /// <summary>
        /// 是否是数字
        /// </summary>
        /// <param name="number"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNumber(string number, out double value)
        {
            // value is 0 whenever parsing fails.
            value = 0;
            return double.TryParse(number, out value);
        }

        /// <summary>
        /// 如果行情价格超过涨停价格，取涨停价格值
        /// </summary>
        /// <param name="lmt"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double RaiseLmtValue(double lmt, double value)
        {
            // Returns the smaller of the two, capping value at the upper limit: lmt 110 with 120
            // gives 110, and with 95 gives 95.
            double result = lmt;
            if (value < lmt)
            {
                result = value;
            }
            return result;
        }

        /// <summary>
        /// 如果行情价格低于跌停价格，取跌停价格值
        /// </summary>
        /// <param name="lmt"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double DownLmtValue(double lmt, double value)
        {
            // Returns the larger of the two, raising value to the lower limit: lmt 90 with 80
            // gives 90, and with 95 gives 95.
            double result = lmt;
            if (value > lmt)
            {
                result = value;
            }
            return result;
        }

        /// <summary>
        /// 选中客户的情况下，当行情价格超过涨跌停价格(asx_raiselmt,asx_downlmt)，报价界面的价格取涨跌停。
        /// </summary>
        /// <param name="raiseLmt"></param>
        /// <param name="downLmt"></param>
        /// <param name="value"></param>
        /// <param name="bIOInd"></param>
        /// <returns></returns>
        public static double RaiseDownLmtValue(double raiseLmt, double downLmt, double value, string bIOInd = "0")
        {
            // A value of zero or below yields 0 whatever the limits. With bIOInd "0", value is
            // capped at raiseLmt first and then raised to downLmt, so with limits 110 and 90, 120
            // gives 110 and 80 gives 90; if downLmt exceeds raiseLmt, downLmt wins. Any other flag
            // returns the positive value unchanged.
            double result = 0;
            if (value > 0)
            {
                if (bIOInd == "0")
                {
                    double mm = RaiseLmtValue(raiseLmt, value);
                    result = DownLmtValue(downLmt, mm);
                }
                else
                {
                    result = value < 0 ? 0 : value;
                }
            }
            return result;
        }

        public static decimal RaiseDownLmtValue(decimal raiseLmt, decimal downLmt, decimal value, string bIOInd = "0")
        {
            // Decimal version of the same clamp, with min and max written inline; each case gives
            // the same result as in the double overload.
            decimal result = 0;
            if (value > 0)
            {
                if (bIOInd == "0")
                {
                    decimal mm = value < raiseLmt ? value : raiseLmt;
                    result = mm > downLmt ? mm : downLmt;
                }
                else
                {
                    result = value < 0 ? 0 : value;
                }
            }
            return result;
        }
        /// <summary>
        /// 根据币种获取当前定价方式
        /// </summary>
        /// <param name="ccyCd"></param>
        /// <param name="prcUnCd"></param>
        /// <returns></returns>
        public static string GetPrcUnCd(string ccyCd, string prcUnCd)
        {
            //人民币定价方式
            List<string> listY = new List<string>() {
                "01","03","09","10","17","18",
                "19","20","24","25" };
            //美元定价方式
            List<string> listG = new List<string>() {
                "02","06","07","08","11","12",
                "13","14","15","21","22","23" };
            // prcUnCd may hold two codes separated by ";". For ccyCd "156" or "840", the first
            // code is kept only if it is in that currency's list; otherwise the second is
            // returned, which is null when there is no ";". Example: "156" with "02;01" returns
            // "01". Any other ccyCd returns the first code unchanged.
            List<string> prcUnCdList = GetPairList(prcUnCd);
            string nowprcUnCd = prcUnCdList[0];
            if (ccyCd == "156")
            {
                if (!listY.Contains(nowprcUnCd))
                {
                    nowprcUnCd = prcUnCdList[1];
                }
            }
            else if (ccyCd == "840")
            {
                if (!listG.Contains(nowprcUnCd))
                {
                    nowprcUnCd = prcUnCdList[1];
                }
            }
            return nowprcUnCd;
        }

        /// <summary>
        /// 执行深拷贝
        /// </summary>
        public static T DeepCopy<T>(T obj)
        {
            // Copies by serializing to an in-memory XML stream and reading it back, so only what
            // XmlSerializer handles survives: public read/write properties and fields of a public
            // type with a parameterless constructor. Other state comes from that constructor, not
            // from obj. The stream is rewound before reading.
            object retval;
            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer xml = new XmlSerializer(typeof(T));
                xml.Serialize(ms, obj);
                ms.Seek(0, SeekOrigin.Begin);
                retval = xml.Deserialize(ms);
                ms.Close();
            }
            return (T)retval;
        }

        public static Dictionary<string, object> GetPeroperties<T>(T t)
        {
            // Keys are the property names of the runtime type of t, not of T, as listed by
            // PropertyInfoHandler. A null t throws at GetType, and a repeated name would make Add
            // throw ArgumentException.
            Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
            List<PropertyInfo> propertyInfos = PropertyInfoHandler.Instance.GetPropertyInfos(t.GetType(), BindingFlags.Instance | BindingFlags.Public);
            if (propertyInfos != null)
            {
                foreach (PropertyInfo pi in propertyInfos)
                {
                    keyValuePairs.Add(pi.Name, pi.GetValue(t, null));
                }
            }
            return keyValuePairs;
        }

        /// <summary>
        /// 检测tag物体属性中是否包含"-1"
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool CheckPeroperties(object obj, string checkVal = "-1")
        {
            // Returns true at the first non-null property value whose ToString text equals
            // checkVal exactly, an ordinal, case-sensitive match; an int property holding -1
            // matches the default "-1". Null values are skipped, and an object with no listed
            // properties gives false.
            bool found = false;
            Dictionary<string, object> keyValuePairs = GetPeroperties(obj);
            foreach (var item in keyValuePairs)
            {
                if (null != item.Value)
                {
                    found = item.Value.ToString().Equals(checkVal) ? true : false;
                    if (found)
                    {
                        break;
                    }

                }
            }
            return found;
        }

        /// <summary>
        /// 执行深拷贝
        /// </summary>
        public static T DataCopy<T>(T obj)
        {
            object retval;
            using (MemoryStream ms = new MemoryStream())
            {
                // Same XML round trip as DeepCopy, with the same limits on what is copied.
                XmlSerializer xml = new XmlSerializer(typeof(T));
                xml.Serialize(ms, obj);
                ms.Seek(0, SeekOrigin.Begin);
                retval = xml.Deserialize(ms);
                ms.Close();
            }
            return (T)retval;
        }

        /// <summary>
        /// 订单窗口的初始化位置集合
        /// </summary>
        private static Dictionary<string, Point> _OrderControlWindowStartupLocationList = new Dictionary<string, Point>();
        /// <summary>
        /// 设置当前交割单加载到屏幕的坐标
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static Point SetCurrentOrderControlWindowStartupLocation(Point point, string id)
        {
            // The point is first nudged away from every stored point, then stored under id only if
            // id is new; the nudged point is returned either way. The map is static, so all
            // windows share it until RemovePoint frees an id. Example: with (100, 100) stored, a
            // request for (100.5, 100) returns (110.5, 110) if that spot is free.
            CheckedCurrentPoint(ref point);
            Point exitedPoint = new Point();
            if (!_OrderControlWindowStartupLocationList.TryGetValue(id, out exitedPoint))
            {
                _OrderControlWindowStartupLocationList.Add(id, point);
            }
            return point;
        }
        /// <summary>
        /// 移除交割单坐标集合内的坐标
        /// </summary>
        /// <param name="id"></param>
        public static void RemovePoint(string id)
        {
            // Freeing the id lets a later window take this point without being offset; an unknown
            // id is ignored.
            if (_OrderControlWindowStartupLocationList.ContainsKey(id))
            {
                _OrderControlWindowStartupLocationList.Remove(id);
            }
        }
        /// <summary>
        /// 检查坐标是否存在
        /// </summary>
        /// <param name="point"></param>
        private static void CheckedCurrentPoint(ref Point point)
        {

            //检查X,Y坐标是否存在
            Point tempPoint = point;
            // tempPoint is a copy because a lambda cannot capture a ref parameter. A stored point
            // within one unit on both axes moves the point by 10 on each axis, and the check
            // repeats. Since the point only grows, a stored point it has passed cannot match
            // again, so the recursion runs at most once per stored point.
            if (_OrderControlWindowStartupLocationList.Values.ToList().Exists(item => Math.Abs(item.X - tempPoint.X) < 1 && Math.Abs(item.Y - tempPoint.Y) < 1))
            {
                point.X = point.X + 10;
                point.Y = point.Y + 10;
                CheckedCurrentPoint(ref point);
            }

        }
    }
 
}
