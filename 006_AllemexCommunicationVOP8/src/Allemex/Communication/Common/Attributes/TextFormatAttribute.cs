/*
 * Attribute that records the maximum text length of a message property or field; the number is
 * stored as given and is read-only.
 */
using System;

namespace Allemex.Communication.Common.Attributes
{
    /// <summary>
    /// 报文字段文本长度
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class TextFormatAttribute : Attribute
    {
        public TextFormatAttribute(int length)
        {
            this.Length = length;
        }

        /// <summary>
        /// 最大长度
        /// </summary>
        public int Length { get; private set; }
    }
}
