/*
 * Pads text with spaces up to a width counted in bytes of the system default encoding, so columns
 * line up when text is printed.
 */
using System;
using System.Text;

namespace Velritor.Plugin.Bond.Helper
{
    public class TextHelper
    {
        #region 调整字符，全部显示出来 对所有内容 
        /// <summary>
        /// A length of zero or less gives an empty string.
        /// </summary>
        public static string SpaceStrFunc(int length)
        {
            string spaceStr = string.Empty;

            if (length > 0)
            {
                for (int i = 0; i < length; i++)
                {
                    spaceStr += " ";
                }
            }

            return spaceStr;
        }


        /// <summary>
        /// 对齐输出字符 
        /// </summary>
        /// <param name="strTemp"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string alignmentStrFunc(string strTemp, int length)
        {
            // Width is measured on the trimmed text in bytes, so a two-byte character fills two
            // columns, but the padding is appended to the untrimmed original.
            int strTempLength = System.Text.Encoding.Default.GetBytes(strTemp.Trim()).Length;

            int lastLength = length - strTempLength; //还需要补的长度

            byte[] blank = System.Text.Encoding.Default.GetBytes(" ");

            // Text already at or past the width gets no padding, because a negative count adds
            // nothing.
            string lastStr = SpaceStrFunc(lastLength / blank.Length); //还需要补的

            return strTemp + lastStr;
        }

        #endregion
    }
}
