/*
 * Declares one unpaged call turning a RequestA0551C428 into a ResponseA0551C428, the same message
 * pair IFinancialPositionBllService uses.
 */
using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.VO.P8.A0551C428;

namespace Velritor.Plugin.Cmdty
{
    public interface IDefaultPageBllService
    {
        /// <summary>
        /// 获取综合资金信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C428 GetCapitalDeital(RequestA0551C428 request);
    }
}
