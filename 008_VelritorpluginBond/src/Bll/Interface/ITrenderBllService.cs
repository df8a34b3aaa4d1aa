/*
 * Declares the bidding-area operations: a live issue-period lookup, order submit or save, a query
 * by request object, and a trader lookup by role link.
 */
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Communication.VO.P8.A0541H017;
using Allemex.Communication.VO.P8.A0541H022;
using System.Collections.Generic;

namespace Velritor.Plugin.Bond.Bll.Interface
{
    /// <summary>
    /// 投标专区
    /// </summary>
    public interface ITrenderBllService
    {
        /// <summary>
        /// 发行期实时查询投标
        /// </summary>
        ResponseA0541H003 GetBoodTrender(string BondBidInvIssu_Inf_ID, string fnMkImt_ECD, string BidInv_Dt);
        /// <summary>
        /// 委托提交及暂存
        /// </summary>
        string SubmitOrSaveOrder(RequestA0541H022 request);
        /// <summary>
        /// This is the only member here without a summary. Its implementation passes the request
        /// straight to service code A0541H017.
        /// </summary>
        ResponseA0541H017 GetBodInfo(RequestAO541H017 request);
        /// <summary>
        /// 交易员信息查询按角色关联
        /// </summary>
        List<Velritor.plugin.Bod.Model.TraderInfoEntity> Select(string empeIdLandNm, string entpOprNm, string relaValue);
    }
}
