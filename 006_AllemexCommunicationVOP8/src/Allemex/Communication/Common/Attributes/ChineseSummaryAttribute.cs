/*
 * Attribute that attaches a Chinese description to a single property or field of a message; the
 * text is fixed in the constructor and read-only afterwards.
 */
using System;

namespace Allemex.Communication.Common.Attributes
{
    /// <summary>
    /// 报文字段中文说明
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class ChineseSummaryAttribute : Attribute
    {
        public ChineseSummaryAttribute(string summary)
        {
            this.Summary = summary;
        }

        /// <summary>
        /// 中文说明
        /// </summary>
        public string Summary { get; private set; }
    }
}
