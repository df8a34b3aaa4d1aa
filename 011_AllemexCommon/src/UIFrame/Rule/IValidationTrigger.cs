using System.Collections.Generic;

namespace Allemex.Common.UIFrame.Rule
{
    /// <summary>
    /// Runs a named rule set. The ref overload also fills a dictionary of errors keyed by property
    /// name.
    /// </summary>
    public interface IValidationTrigger
    {
        /// <summary>
        /// 触发Validation.
        /// </summary>
        /// <param name="ruleSetName">规则集名称</param>
        /// <returns>是否验证成功</returns>
        bool Validate(string ruleSetName);
         
        /// <summary>
        /// 触发Validation.
        /// </summary>
        /// <param name="ruleSetName">规则集名称</param>
        /// <param name="errorsDict">错误提示[ key-属性名；value-错误提示 ]</param>
        /// <returns>是否验证成功</returns>
        bool Validate(string ruleSetName, ref Dictionary<string, string> errorsDict);
    }
}
