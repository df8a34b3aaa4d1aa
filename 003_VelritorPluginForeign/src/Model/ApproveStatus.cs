using System.ComponentModel;

namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// Approval states of a trade. The numeric values are explicit, so they stay fixed if members
    /// are reordered; keep existing numbers unchanged. Description text is the display label.
    /// </summary>
    public enum ApproveStatus
    {
        /// <summary>
        /// 待复核
        /// </summary>
        [Description("待复核")]
        PendingReview = 0,

        /// <summary>
        /// 待授权
        /// </summary>
        [Description("待授权")]
        PendingAuthorize = 1,

        /// <summary>
        /// 已退回
        /// </summary>
        [Description("已退回")]
        Returned = 2,

        /// <summary>
        /// 审核通过
        /// </summary>
        [Description("审核通过")]
        Approved = 3,

        /// <summary>
        /// 交易组件制单成功
        /// </summary>
        [Description("制单成功")]
        OrderSuccessfully = 4,
    }
}
