using System;

namespace Allemex.Common.UIFrame.View.Rule
{
   /// <summary>
   /// Fluent options for a rule. When and WithMessge return the option so calls can chain;
   /// WithMessageAction returns void and ends the chain.
   /// </summary>
   public  interface IIValidationRuleOption
   {
       /// <summary>
       /// 添加执行条件，单个。支持显示使用
       /// </summary>
       /// <param name="condition">执行条件</param>
       /// <returns>属性校验返回的具体项</returns>
       IIValidationRuleOption When(Func<bool> condition);

       /// <summary>
       /// 校验失败时返回的错误提示信息，支持显式使用
       /// </summary>
       /// <param name="message">提示信息</param>
       IIValidationRuleOption WithMessge(String message);

       /// <summary>
       /// 校验失败时返回的错误提示信息，支持显式使用
       /// </summary>
       /// <param name="messageAction">返回提示信息函数</param>
       void WithMessageAction(Func<String> messageAction);
   }
}
