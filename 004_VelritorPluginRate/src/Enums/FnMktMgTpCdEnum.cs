/*
 * Workflow action codes 1 to 11: save, submit, agree, return, recall, cancel, close, head-office
 * handling and agreement, bargaining and counter-quote. FnMktMgTpCdEnums carries the same values
 * under other names, for example Recall here is Withdraw there.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum FnMktMgTpCdEnum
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
        Recall = 5,

        [Description("取消")]
        Cancel = 6,

        [Description("关闭")]
        Close = 7,

        [Description("总行处理")]
        HeadOfficeTodo = 8,

        [Description("总行同意")]
        HeadOfficeAgree = 9,

        [Description("议价")]
        Bargain = 10,

        [Description("回价")]
        FeedBack = 11,

    }
}
