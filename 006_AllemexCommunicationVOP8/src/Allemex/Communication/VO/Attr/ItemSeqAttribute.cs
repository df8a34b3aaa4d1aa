/*
 * Attribute that carries an integer sequence number for a message property or field; it is stored
 * once in the constructor and is read-only afterwards.
 */
using System;

namespace Allemex.Communication.VO.Attr
{
    /// <summary>
    /// 报文字段顺序号
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class ItemSeqAttribute : Attribute
    {
        public ItemSeqAttribute(int seq)
        {
            this.Seq = seq;
        }

        /// <summary>
        /// 顺序号
        /// </summary>
        public int Seq { get; private set; }
    }
}
