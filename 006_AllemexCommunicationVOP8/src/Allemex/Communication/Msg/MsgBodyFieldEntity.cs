using System;
using System.Collections.Generic;

namespace Allemex.Communication.Msg
{
    /// <summary>
    /// 报文体字段定义：字段码、名称和格式写在定义处，字段取其初始值
    /// </summary>
    [Serializable]
    public class MsgBodyFieldEntity
    {
        /// <summary>
        /// 单值字段，返回其初始值
        /// </summary>
        /// <param name="code">字段码</param>
        /// <param name="name">字段名称</param>
        /// <param name="value">初始值</param>
        /// <param name="format">格式(必输_.._.._最小长度-最大长度_类型)</param>
        protected string CreateField(string code, string name, string value, string format)
        {
            return value;
        }

        /// <summary>
        /// 数组字段，返回空列表
        /// </summary>
        /// <param name="item">元素样例</param>
        /// <param name="groupName">组名</param>
        /// <param name="code">字段码</param>
        /// <param name="name">字段名称</param>
        /// <param name="format">格式(必输_.._.._最小条数-最大条数_类型)</param>
        /// <param name="validator">校验方法</param>
        protected List<T> CreateField<T>(T item, string groupName, string code, string name, string format, RequestValidator validator = null)
        {
            return new List<T>();
        }

        /// <summary>
        /// 组成员字段码
        /// </summary>
        protected void AddGroup(string code, string[] itemCodes)
        {
        }
    }
}
