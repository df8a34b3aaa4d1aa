/*
 * Declares the contract for a customer's own bond orders: listing them, reading the detail of one
 * order, and resending an order.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H023;
using Allemex.Communication.VO.P8.A0541H026;
using System.Collections.Generic;

namespace Velritor.Plugin.Bond.Bll.Interface
{
    /// <summary>
    /// 我的委托
    /// </summary>
    public interface IMyBondEntrustBllService
    {
        /// <summary>
        /// Form without paging arguments.
        /// </summary>
        List<BondEntrustVO> RetriveBondEntursts(RequestA0541H026 request);
        /// <summary>
        /// Paged form. pageParam is passed by ref so an implementation can hand paging data back to
        /// the caller.
        /// </summary>
        List<BondEntrustVO> RetriveBondEntursts(RequestA0541H026 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// 查询我的委托详情
        /// </summary>
        ResponseA0541H023 RetriveBondEnturstDetail(string cstEntrstOrdrRcrdId, string adlFldHpnInd, string bondBidInvIssuInfId, string cstID);
        /// <summary>
        /// 重发申购相关委托单
        /// </summary>
        void ReCallBondEnturst(string bondBidInvIssuInfId, string cstEntrstOrdrRcrdId, string rcrdMgTpCd, string cstBidOrdrSrcCd, string ovrlsttnTrckNo, string adlFldHpnInd);
    }
}
