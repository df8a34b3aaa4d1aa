/*
 * Declares a single unpaged call that maps a RequestA0551C482 to a ResponseA0551C482, with no ref
 * paging argument.
 */
using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C482;

namespace Velritor.Plugin.Cmdty
{
    public interface ICapitalDetailBllService
    {
        /// <summary>
        /// 获取资金明细
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C482 GetCapitalDetailList(RequestA0551C482 request);
    }
}
