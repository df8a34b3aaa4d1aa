using Allemex.Common.UIFrame.Flow;

namespace Velritor.Plugin.Smbsncd.Flow
{
    /// <summary>
    /// 包含小金库各个窗口的子流程类型分类
    /// </summary>
    internal class PageSubFlowType
    {
        /// <summary>
        /// 批量添加订单
        /// </summary>
        public const string AddOrder = "AddOrder";

        /// <summary>
        /// 批量修改订单
        /// </summary>
        public const string UpdateOrder = "UpdateOrder";
    }
}
