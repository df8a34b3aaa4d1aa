using System;
using System.Collections.Generic;

namespace Allemex.Communication.Msg
{
    /// <summary>
    /// 报文体字段登记：按字段码记录字段定义及组成员，供按字段码组装的报文使用
    /// </summary>
    [Serializable]
    public class MsgBodyFieldEntity
    {
        /// <summary>
        /// 字段码 -> 字段定义
        /// </summary>
        [NonSerialized]
        private Dictionary<string, MsgField> m_Fields;

        /// <summary>
        /// 组字段码 -> 组成员字段码
        /// </summary>
        [NonSerialized]
        private Dictionary<string, string[]> m_Groups;

        /// <summary>
        /// 登记单值字段，返回其初始值
        /// </summary>
        /// <param name="code">字段码</param>
        /// <param name="name">字段名称</param>
        /// <param name="value">初始值</param>
        /// <param name="format">格式(必输_.._.._最小长度-最大长度_类型)</param>
        protected string CreateField(string code, string name, string value, string format)
        {
            this.PutField(new MsgField(code, name, null, format, typeof(string), null));
            return value;
        }

        /// <summary>
        /// 登记数组字段，返回空列表
        /// </summary>
        /// <param name="item">元素样例</param>
        /// <param name="groupName">组名</param>
        /// <param name="code">字段码</param>
        /// <param name="name">字段名称</param>
        /// <param name="format">格式(必输_.._.._最小条数-最大条数_类型)</param>
        /// <param name="validator">校验方法</param>
        protected List<T> CreateField<T>(T item, string groupName, string code, string name, string format, RequestValidator validator = null)
        {
            this.PutField(new MsgField(code, name, groupName, format, item.GetType(), validator));
            return new List<T>();
        }

        /// <summary>
        /// 登记组成员字段码
        /// </summary>
        protected void AddGroup(string code, string[] itemCodes)
        {
            if (this.m_Groups == null)
            {
                this.m_Groups = new Dictionary<string, string[]>();
            }
            this.m_Groups[code] = itemCodes;
        }

        private void PutField(MsgField field)
        {
            if (this.m_Fields == null)
            {
                this.m_Fields = new Dictionary<string, MsgField>();
            }
            this.m_Fields[field.Code] = field;
        }

        /// <summary>
        /// 字段定义
        /// </summary>
        private class MsgField
        {
            public MsgField(string code, string name, string groupName, string format, Type type, RequestValidator validator)
            {
                this.Code = code;
                this.Name = name;
                this.GroupName = groupName;
                this.Format = format;
                this.Type = type;
                this.Validator = validator;
            }

            public string Code { get; }
            public string Name { get; }
            public string GroupName { get; }
            public string Format { get; }
            public Type Type { get; }
            public RequestValidator Validator { get; }
        }
    }
}
