/*
 * Declares one unpaged call mapping a RequestA0551C428 to a ResponseA0551C428, the same pair
 * IDefaultPageBllService uses.
 */
using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C428;

namespace Velritor.Plugin.Cmdty
{
    public interface IFinancialPositionBllService
    {
        /// <summary>
        /// 资金查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C428 GetFinancialPositionList(RequestA0551C428 request);
    }
}
