/*
 * Turns an amount string into uppercase Chinese numerals with 元/角/分 units. ToChBigNum parses the
 * amount and formats it with two decimals. It then walks the integer digits from the left, writing
 * a digit character and a place unit for each nonzero digit. It tracks runs of zeros so that one 零
 * comes before the next nonzero digit and 万 or 亿 still appear when their own digit is zero. ToBig
 * supplies the digit characters.
 */
using Allemex.Core.Extension;
using System;

namespace Velritor.Plugin.Bond.Helper
{
    public class NumberHelper
    {
        #region 阿拉伯数字转中文大写数字
        /// <summary>
        /// 阿拉伯数字转中文大写数字
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private static string ToBig(int num)
        {
            string[] ZH_YUAN = new string[10] { "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖", "拾" };
            // Valid only for 1 to 10, since index num-1 throws for 0 or anything larger;
            // ToChBigNum calls it only for nonzero digits.
            return ZH_YUAN[num - 1];
        }
        #endregion

        #region 格式化金额为中文大写格式
        /// <summary>
        /// 格式化金额为中文大写格式
        /// 亿单位是逢9进1，万和千是逢5进1。
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ToChBigNum(string str)
        {
            // Input that does not parse gives an empty string further down; the f2 format rounds
            // to two decimals.
            decimal? amt = str.ToNullableDecimal();
            if (amt.HasValue)
            {
                string chinaNumber = "";
                //保留两位小数
                string[] array = amt.Value.ToString("f2").Split('.');
                /***************先处理整数部分*****************/
                //当处理为万时使用
                int qian_num = 0;
                // 万逢五进一
                int shi_num = 0;
                // qian_num counts zeros since the last nonzero digit, and shi_num holds the index
                // of that digit. bai_num is 0 until the first nonzero digit and 1 from then on,
                // because the later-nonzero branch resets it to 1.
                int bai_num = 0;
                //当大于9时为亿
                for (int i = 0; i < array[0].Length; i++)
                {
                    // Subtracting '0' gives the digit value. In the code below, len-i-1 is its
                    // power of ten: positions 0 to 11 reach the 仟亿 place, and higher positions
                    // fall to the last branch and get no unit.
                    int num = array[0].ToCharArray()[i] - '0';


                    if (num == 0)
                    {
                        qian_num++;
                        //处理0万的情况
                        if (qian_num == array[0].Length)
                        {
                            // qian_num reaches the length only when every integer digit is zero,
                            // so 0.50 becomes 零元伍角.
                            chinaNumber += "零";
                        }
                        else
                            if (array[0].Length - i - 1 == 4)//万
                        {
                            // A zero in the 万 place still writes 万 when the last nonzero digit sat
                            // at positions 5 to 7. So 1000000 gives 壹佰万元整, while 100000000 gives
                            // 壹亿元整 with no 万.
                            if (bai_num == 1 &&
                                array[0].Length - shi_num - 1 >= 5 &&
                                array[0].Length - shi_num - 1 <= 7)
                            {
                                chinaNumber += "万";
                            }
                        }
                        else
                                if (array[0].Length - i - 1 == 8)
                        {
                            // Same rule one group higher: a zero in the 亿 place writes 亿 when the
                            // last nonzero digit was at positions 9 to 11.
                            if (bai_num == 1 &&
                                array[0].Length - shi_num - 1 >= 9 &&
                                array[0].Length - shi_num - 1 <= 11)
                            {
                                chinaNumber += "亿";
                            }
                        }
                    }
                    else
                    {
                        //逢5进万
                        bai_num++;
                        // start stays 0 only for the first nonzero digit, so 拾 without 壹 appears
                        // only when the number begins with a 1 in a tens place. For example, 15
                        // gives 拾伍 but 110 gives 壹佰壹拾.
                        int start = 0;
                        if (bai_num == 1)
                        {
                            qian_num = 0;
                            shi_num = i;
                        }
                        if (bai_num == 2)
                        {
                            start = 1;
                            // A run of zeros between two nonzero digits becomes one 零: 1005 gives
                            // 壹仟零伍, and 10050 gives 壹万零伍拾.
                            if (qian_num > 0)
                            {
                                chinaNumber += "零";
                            }
                            bai_num = 1;
                            shi_num = i;
                            qian_num = 0;
                        }

                        if (array[0].Length - i - 1 == 11)
                        {
                            chinaNumber += ToBig(num) + "仟";
                        }
                        else if (array[0].Length - i - 1 == 10)
                        {
                            chinaNumber += ToBig(num) + "佰";
                        }
                        else if (array[0].Length - i - 1 == 9)
                        {
                            if (num == 1 && (start != 1))
                            {
                                chinaNumber += "拾";
                            }
                            else
                            {
                                chinaNumber += ToBig(num) + "拾";
                            }
                        }
                        else if (array[0].Length - i - 1 == 8)
                        {
                            chinaNumber += ToBig(num) + "亿";
                        }
                        else if (array[0].Length - i - 1 == 7)
                        {
                            chinaNumber += ToBig(num) + "仟";
                        }
                        else if (array[0].Length - i - 1 == 6)
                        {
                            chinaNumber += ToBig(num) + "佰";
                        }
                        else if (array[0].Length - i - 1 == 5)
                        {
                            if (num == 1 && (start != 1))
                            {
                                chinaNumber += "拾";
                            }
                            else
                            {
                                chinaNumber += ToBig(num) + "拾";
                            }

                        }
                        else if (array[0].Length - i - 1 == 4)
                        {
                            chinaNumber += ToBig(num) + "万";
                        }
                        else if (array[0].Length - i - 1 == 3)
                        {
                            chinaNumber += ToBig(num) + "仟";
                        }
                        else if (array[0].Length - i - 1 == 2)
                        {
                            chinaNumber += ToBig(num) + "佰";
                        }
                        else if (array[0].Length - i - 1 == 1)
                        {
                            if (num == 1 && (start != 1))
                            {
                                chinaNumber += "拾";
                            }
                            else
                            {
                                chinaNumber += ToBig(num) + "拾";
                            }
                        }
                        else
                        {
                            // The units digit takes no unit; 元 is added once after the loop.
                            chinaNumber += ToBig(num);
                        }
                    }
                }
                chinaNumber += "元";
                /***********再处理小数部分*************/
                for (int j = 0; j < array[1].Length; j++)
                {
                    // The f2 format always leaves two decimal digits: the first becomes 角 and the
                    // second 分.
                    int num = array[1].ToCharArray()[j] - '0';
                    if (j == 0)
                    {
                        if (num != 0)
                        {
                            chinaNumber += ToBig(num) + "角";
                        }
                        else if (num == 0 && 1 < array[1].Length)
                        {
                            // A zero 角 writes 零 only when 分 is nonzero, so 12.05 gives 拾贰元零伍分 and
                            // 12.50 gives 拾贰元伍角.
                            if (array[1].ToCharArray()[1] != '0')
                            {
                                chinaNumber += "零";
                            }
                        }
                    }
                    if (j == 1)
                    {
                        if (num != 0)
                        {
                            chinaNumber += ToBig(num) + "分";
                        }
                    }
                }
                // The text ends with 元 only when both decimals are zero, so 整 marks whole amounts.
                if (chinaNumber.EndsWith("元"))
                {
                    chinaNumber += "整";
                }
                return chinaNumber;
            }
            else
            {
                return "";
            }
        }
        #endregion
    }
}
