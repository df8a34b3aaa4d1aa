/*
 * Declares one unpaged call that turns a RequestA0551C429 into a ResponseA0551C429, with no paging
 * arguments.
 */
using Allemex.Common;
using Allemex.Communication;
using Allemex.Communication.VO.P8.A0551C429;

namespace Velritor.Plugin.Cmdty
{
    public interface ISettleInfoBllService
    {
        /// <summary>
        /// 获取结算信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551C429 GetSettleInfoList(RequestA0551C429 request);
    }
}
