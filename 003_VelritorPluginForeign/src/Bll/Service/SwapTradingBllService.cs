/*
 * Wraps back-end swap-trade queries: a paged list of transactions, a multi-trade list, a type
 * lookup, three single-trade queries and a check of whether a swap is allowed. Each method sends
 * its request with a fixed transaction code through CommonService.Request and keeps no state. The
 * two list queries return only the list from the response, or null when there is no response. The
 * permission check is reduced to a bool.
 */
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    public class SwapTradingBllService : ISwapTradingBllService
    {
        /// <summary>
        /// [89]客户端新VSD分页查询交易信息
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public List<Allemex.Communication.VO.P8.A0551E565.FxTnClTxnAplyMgtVO> QueryA0551E565(Allemex.Communication.VO.P8.A0551E565.RequestA0551E565 request, int pageJump, int recPerPage, ref Allemex.Communication.Msg.ResponseMsgBodyComb pageParam)
        {
            // The caller chooses the page and page size, and any paging data comes back through
            // the ref pageParam.
            var result = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E565.ResponseA0551E565>(request, "A0551E565", pageJump, recPerPage, ref pageParam);
            if (result != null)
            {
                // Only FxTnClTxnAplyMgtGroup is returned, and the other response fields are
                // dropped.
                return result.FxTnClTxnAplyMgtGroup;
            }
            // A missing response gives null, not an empty list.
            return null;
        }

        /// <summary>
        /// 多笔掉期交易查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public List<Allemex.Communication.VO.P8.A0551E621.OutlistVO> QueryA0551E621(Allemex.Communication.VO.P8.A0551E621.RequestA0551E621 request)
        {
            // This query is not paged, so no page arguments are sent.
            var result = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E621.ResponseA0551E621>(request, "A0551E621");
            if (result != null)
            {
                // Only the Outlist is passed on; a missing response gives null below.
                return result.Outlist;
            }
            return null;
        }

        /// <summary>
        /// 掉期交易类型查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551PF18.ResponseA0551PF18 QueryA0551PF18(Allemex.Communication.VO.P8.A0551PF18.RequestA0551PF18 request)
        {
            // The full response is returned as is, null included, and the three single-trade
            // queries below follow the same pattern.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551PF18.ResponseA0551PF18>(request, "A0551PF18");
        }

        /// <summary>
        /// 单笔掉期交易查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E322.ResponseA0551E322 QueryA0551E322(Allemex.Communication.VO.P8.A0551E322.RequestA0551E322 request)
        {
            // Single-trade queries differ only in their code: A0551E322 here, then A0551E323 and
            // A0551E779.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E322.ResponseA0551E322>(request, "A0551E322");
        }

        /// <summary>
        /// 单笔掉期撮合交易查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E323.ResponseA0551E323 QueryA0551E323(Allemex.Communication.VO.P8.A0551E323.RequestA0551E323 request)
        {
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E323.ResponseA0551E323>(request, "A0551E323");
        }

        /// <summary>
        /// 单笔掉期结售汇交易查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E779.ResponseA0551E779 QueryA0551E779(Allemex.Communication.VO.P8.A0551E779.RequestA0551E779 request)
        {
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E779.ResponseA0551E779>(request, "A0551E779");
        }

        /// <summary>
        /// 查询是否允许掉期交易接口
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public bool QueryA0551E657(Allemex.Communication.VO.P8.A0551E657.RequestA0551E657 request)
        {
            var result = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E657.ResponseA0551E657>(request, "A0551E657");
            // A swap is allowed only when VerfRslt is exactly "Y". The string comparison is
            // ordinal and case-sensitive, so "y", an empty string, null or a missing response all
            // give false.
            return result != null && result.VerfRslt == "Y";
        }
    }
}
