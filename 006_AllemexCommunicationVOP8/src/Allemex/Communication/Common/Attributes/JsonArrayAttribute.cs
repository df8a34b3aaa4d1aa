/*
 * Attribute that marks a property or field as an array bounded by a begin key and an end key, and
 * records the Type of each element. The constructor stores the values as given, including null,
 * and they cannot be changed afterwards.
 */
using System;

namespace Allemex.Communication.Common.Attributes
{
    /// <summary>
    /// 组件数组映射：起止键及元素类型
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class JsonArrayAttribute : Attribute
    {
        public JsonArrayAttribute(string beginKey, string endKey, Type itemType)
        {
            this.BeginKey = beginKey;
            this.EndKey = endKey;
            this.ItemType = itemType;
        }

        /// <summary>
        /// 起始键
        /// </summary>
        public string BeginKey { get; private set; }

        /// <summary>
        /// 结束键
        /// </summary>
        public string EndKey { get; private set; }

        /// <summary>
        /// 元素类型
        /// </summary>
        public Type ItemType { get; private set; }
    }
}
