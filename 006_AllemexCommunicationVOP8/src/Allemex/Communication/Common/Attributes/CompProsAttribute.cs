/*
 * Attribute that places one property or field in a named part of a message, such as Header or
 * Body, together with the begin key and end key that bound it. The constructor stores all three
 * strings as given, without checking them, and they are read-only afterwards.
 */
using System;

namespace Allemex.Communication.Common.Attributes
{
    /// <summary>
    /// 组件属性映射：所在部分(Header/Body)及起止键
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class CompProsAttribute : Attribute
    {
        public CompProsAttribute(string part, string beginKey, string endKey)
        {
            this.Part = part;
            this.BeginKey = beginKey;
            this.EndKey = endKey;
        }

        /// <summary>
        /// 所在部分
        /// </summary>
        public string Part { get; private set; }

        /// <summary>
        /// 起始键
        /// </summary>
        public string BeginKey { get; private set; }

        /// <summary>
        /// 结束键
        /// </summary>
        public string EndKey { get; private set; }
    }
}
