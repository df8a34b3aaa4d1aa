/*
 * Workflow action codes for same-business trades, matching FnMktMgTpCdEnums values 1 to 11 plus a
 * proposed-agreement member.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum SameTradeFnMktMgTpCdEnums
    {
        [Description("保存")]
        Save = 1,

        [Description("提交")]
        Submit = 2,

        [Description("同意")]
        Agree = 3,

        [Description("退回")]
        Return = 4,

        [Description("撤回")]
        Withdraw = 5,

        [Description("取消")]
        Cancel = 6,

        [Description("关闭")]
        Close = 7,

        [Description("总行处理")]
        HeadBankProcessing = 8,

        [Description("总行同意")]
        HeadBankAgree = 9,

        [Description("议价")]
        Bargaining = 10,

        [Description("回价")]
        ReturnPrice = 11,
   
        /// <summary>
        /// PlanReturnPrice is also 11, so it shares its value with ReturnPrice. Converting 11 back
        /// to a name or Description cannot tell the two apart.
        /// </summary>
        [Description("拟同意")]
        PlanReturnPrice = 11,
    }
}
