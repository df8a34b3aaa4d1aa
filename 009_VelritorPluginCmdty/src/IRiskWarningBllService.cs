/*
 * Internal interface with one call that maps a RequestA0551C508 to a ResponseA0551C508.
 */
using Allemex.Communication.VO.P8.A0551C508;

namespace Velritor.Plugin.Cmdty
{
    interface IRiskWarningBllService
    {
        /// <summary>
        /// 查询风险提示
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C508 SearchRiskWarning(RequestA0551C508 request);
    }
}
