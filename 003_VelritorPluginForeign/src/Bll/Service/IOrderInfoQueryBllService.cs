/*
 * Declares the order contract: a paged list query, a detail lookup by string id, and a recall that
 * pairs an E661 request with its E661 response.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E661;
using Allemex.Communication.VO.P8.A0551E662;
using Allemex.Communication.VO.P8.A0551E663;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// Only the list query pages; pageParam is passed by ref so an implementation can hand paging
    /// data back.
    /// </summary>
    public interface IOrderInfoQueryBllService
    {
        /// <summary>
        /// 订单信息查询
        /// </summary>
        List<OdrListVO> GetOrderInfoList(RequestA0551E662 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 查看订单详情
        /// </summary>
        ResponseA0551E663 GetOrderDetail(string id);

        /// <summary>
        /// 订单撤销
        /// </summary>
        ResponseA0551E661 AddRecallOrderInfo(RequestA0551E661 request);
    }
}
