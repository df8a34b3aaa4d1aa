/*
 * Attribute that gives an object-array property or field of a message its maximum entry count and
 * element Type. Both are stored unchecked in the constructor and are read-only afterwards.
 */
using System;

namespace Allemex.Communication.Common.Attributes
{
    /// <summary>
    /// 报文对象数组字段：最大条数及元素类型
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class ObjectFormatAttribute : Attribute
    {
        public ObjectFormatAttribute(int maxCount, Type itemType)
        {
            this.MaxCount = maxCount;
            this.ItemType = itemType;
        }

        /// <summary>
        /// 最大条数
        /// </summary>
        public int MaxCount { get; private set; }

        /// <summary>
        /// 元素类型
        /// </summary>
        public Type ItemType { get; private set; }
    }
}
