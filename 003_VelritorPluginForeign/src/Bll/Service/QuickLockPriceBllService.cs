/*
 * Wraps back-end transactions for quick lock-price trading, spot and forward quotes and inputs,
 * settlement days, trading cut-offs, branch validity, customer lookup and deal status. Each method
 * hands its request and a fixed transaction code to CommonService.Request and returns the typed
 * response, or one list from it. The class keeps no state between calls, so the methods can be
 * called in any order. Two lookups have a short overload that asks for page 1 with up to 1000
 * records, and a long overload that lets the caller pick the page and receive paging data through
 * pageParam.
 */
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    public class QuickLockPriceBllService : IQuickLockPriceBllService
    {

        /// <summary>
        /// 快速锁价交易查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E496.ResponseA0551E496 QuickLockPriceQuery(Allemex.Communication.VO.P8.A0551E496.RequestA0551E496 request)
        {
            // A new, null paging holder is passed by ref, and anything the call writes into it
            // stays in this local, so callers of this overload get no paging data back.
            Allemex.Communication.Msg.ResponseMsgBodyComb pageParam = null;
            // Only page 1, at 1000 records per page, is requested; a caller that needs later pages
            // must use the paged overload below.
            return QuickLockPriceQuery(request, 1, 1000, ref pageParam);
        }

        /// <summary>
        /// 快速锁价交易查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E496.ResponseA0551E496 QuickLockPriceQuery(Allemex.Communication.VO.P8.A0551E496.RequestA0551E496 request, int pageJump, int recPerPage, ref Allemex.Communication.Msg.ResponseMsgBodyComb pageParam)
        {
            // pageParam is passed on by ref, so any paging data set by the call reaches the
            // caller's own variable.
            var response = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E496.ResponseA0551E496>(request, "A0551E496", pageJump, recPerPage, ref pageParam);
            // Both branches yield the call's result, so a null response reaches the caller as
            // null.
            if (response != null)
            {
                return response;
            }
            return null;
        }

        /// <summary>
        /// 即期快速牌价
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E106.ResponseA0551E106 SpotAskQuickPrice(Allemex.Communication.VO.P8.A0551E106.RequestA0551E106 request)
        {
            // As in the other single calls here, no paging arguments are sent, and the response is
            // returned unchanged, null included.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E106.ResponseA0551E106>(request, "A0551E106");
        }

        /// <summary>
        /// 远期快速牌价
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E206.ResponseA0551E206 FwdAskQuickPrice(Allemex.Communication.VO.P8.A0551E206.RequestA0551E206 request)
        {
            // Forward counterpart of the spot quote above: same pattern, under code A0551E206.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E206.ResponseA0551E206>(request, "A0551E206");
        }

        /// <summary>
        /// 即期快速录入
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E103.ResponseA0551E103 SpotInputQuickPrice(Allemex.Communication.VO.P8.A0551E103.RequestA0551E103 request)
        {
            // Spot input uses code A0551E103, and its forward counterpart below uses A0551E203.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E103.ResponseA0551E103>(request, "A0551E103");
        }

        /// <summary>
        /// 远期快速录入
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E203.ResponseA0551E203 FwdInputQuickPrice(Allemex.Communication.VO.P8.A0551E203.RequestA0551E203 request)
        {
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E203.ResponseA0551E203>(request, "A0551E203");
        }

        /// <summary>
        /// 快速锁价交易信息查询境内
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E497.ResponseA0551E497 QueryInputData(Allemex.Communication.VO.P8.A0551E497.RequestA0551E497 request)
        {
            // The response is returned as is, so a null response reaches the caller as null.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E497.ResponseA0551E497>(request, "A0551E497");
        }

        /// <summary>
        /// 价格咨询录入
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E430.ResponseA0551E430 PriceInquiryInput(Allemex.Communication.VO.P8.A0551E430.RequestA0551E430 request)
        {
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E430.ResponseA0551E430>(request, "A0551E430");
        }

        /// <summary>
        /// 外币清算日查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551PW02.ResponseA0551PW02 QuerySettlementDay(Allemex.Communication.VO.P8.A0551PW02.RequestA0551PW02 request)
        {
            // The code string is given apart from the generic type, so the two need not match:
            // here the types come from A0551PW02 while P1551PW02 is passed.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551PW02.ResponseA0551PW02>(request, "P1551PW02");
        }

        /// <summary>
        /// 查询截止时间段
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551PW03.ResponseA0551PW03 QueryTradingDeadline(Allemex.Communication.VO.P8.A0551PW03.RequestA0551PW03 request)
        {
            // As with the settlement-day query, the types come from A0551PW03 while P1551PW03 is
            // the code that is passed.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551PW03.ResponseA0551PW03>(request, "P1551PW03");
        }

        /// <summary>
        /// 分行失效信息查询（境内）
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551EA01.ResponseA0551EA01 QueryBranchName(Allemex.Communication.VO.P8.A0551EA01.RequestA0551EA01 request)
        {
            // Non-paged form of the branch query; the overload below sends the same code,
            // A0551EA01, with explicit paging.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA01.ResponseA0551EA01>(request, "A0551EA01");
        }

        /// <summary>
        /// 查询分行支行有效期限--分页
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551EA01.ResponseA0551EA01 QueryBranchName(Allemex.Communication.VO.P8.A0551EA01.RequestA0551EA01 request, int pageJump, int recPerPage, ref Allemex.Communication.Msg.ResponseMsgBodyComb pageParam)
        {
            // The caller picks the page and page size, and any paging data comes back through the
            // ref pageParam.
            var result = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA01.ResponseA0551EA01>(request, "A0551EA01", pageJump, recPerPage, ref pageParam);
            // Either branch gives the same value, so a null response is passed on as null.
            if (result != null)
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// 客户号查询（境内）
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0651C016.ResponseA0651C016 QueryTELTEVANInsID(Allemex.Communication.VO.P8.A0651C016.RequestA0651C016 request)
        {
            // The customer-number lookup is not paged; only the request and code A0651C016 are
            // sent.
            var result = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0651C016.ResponseA0651C016>(request, "A0651C016");
            // Both branches return the call's result unchanged, so null reaches the caller.
            if (result != null)
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// 单笔实时牌价业务查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public List<Allemex.Communication.VO.P8.A0551EA19.RlTmOfrGroup> QueryRealTimeQuotation(Allemex.Communication.VO.P8.A0551EA19.RequestA0551EA19 request)
        {
            // Same default paging as QuickLockPriceQuery: page 1, up to 1000 records, and the
            // paging data is not handed back.
            Allemex.Communication.Msg.ResponseMsgBodyComb pageParam = null;
            return QueryRealTimeQuotation(request, 1, 1000, ref pageParam);
        }

        /// <summary>
        /// 单笔实时牌价业务查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public List<Allemex.Communication.VO.P8.A0551EA19.RlTmOfrGroup> QueryRealTimeQuotation(Allemex.Communication.VO.P8.A0551EA19.RequestA0551EA19 request, int pageJump, int recPerPage, ref Allemex.Communication.Msg.ResponseMsgBodyComb pageParam)
        {
            // The call is typed on ResponseA0551EA19, but this method hands back only one list
            // from it.
            var result = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA19.ResponseA0551EA19>(request, "A0551EA19", pageJump, recPerPage, ref pageParam);
            if (result != null)
            {
                // Only rlTmOfrGroup is returned, and the other response fields are dropped.
                return result.rlTmOfrGroup;
            }
            // A missing response gives null, not an empty list, so callers must check for it
            // before iterating.
            return null;
        }

        /// <summary>
        /// 成交状态接口
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0541K356.ResponseA0541K356 TranscationStatus(Allemex.Communication.VO.P8.A0541K356.RequestA0541K356 request)
        {
            // The response from the back end is returned. Callers get a new, empty
            // ResponseA0541K356 only when there is no response.
            var result = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0541K356.ResponseA0541K356>(request, "A0541K356");
            return result ?? new Allemex.Communication.VO.P8.A0541K356.ResponseA0541K356();
        }
    }
}
