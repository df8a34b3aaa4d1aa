/*
 * Rate entrust actions: save as draft 1, or initiate the entrustment 2.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum RateOperateEmun
    {
        [Description("保存草稿")]
        SaveDraft = 1,

        [Description("发起委托")]
        CreateTrade = 2

    }
}
