/*
 * Wraps back-end transactions that add and delete entries in the quick lock-price control table,
 * list currency pairs and look up reference-price spreads. Each method passes its request and a
 * fixed transaction code to CommonService.Request, and the class keeps no state. The three lookups
 * never return null when the response is missing: they fall back to an empty list or to a new,
 * empty response object.
 */
using Allemex.Communication.VO.P8.A0551E556;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    public class QuickLockPriceControlBllService : IQuickLockPriceControlBllService
    {
        /// <summary>
        /// 交易控制表维护交易
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551EA17.ResponseA0551EA17 QuickLockPriceControlAdd(Allemex.Communication.VO.P8.A0551EA17.RequestA0551EA17 request)
        {
            // Add and delete use separate codes, A0551EA17 and A0551EA18; both return the raw
            // response, null included, so callers must check it.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA17.ResponseA0551EA17>(request, "A0551EA17");
        }

        /// <summary>
        /// 交易控制表删除交易
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551EA18.ResponseA0551EA18 QuickLockPriceControlDel(Allemex.Communication.VO.P8.A0551EA18.RequestA0551EA18 request)
        {
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA18.ResponseA0551EA18>(request, "A0551EA18");
        }

        /// <summary>
        /// 货币对查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public List<Allemex.Communication.VO.P8.A0551PP02.FrCltFnMktCnd> QueryQuickLockPriceCcyPair(Allemex.Communication.VO.P8.A0551PP02.RequestA0551PP02 request)
        {
            var result = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551PP02.ResponseA0551PP02>(request, "A0551PP02");
            if (result != null)
            {
                // Only the currency-pair list is returned, and the list from a non-null response
                // is passed on as it is.
                return result.frCltFnMktCnd;
            }
            // A missing response gives an empty list, so callers can iterate without a null check
            // in that case.
            return new List<Allemex.Communication.VO.P8.A0551PP02.FrCltFnMktCnd>();
        }

        /// <summary>
        /// 参考价格点差查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551EA08.ResponseA0551EA08 GetQuickLockPriceDisCountPoints(Allemex.Communication.VO.P8.A0551EA08.RequestA0551EA08 request)
        {
            // Overloaded by request type: this form sends A0551EA08 and the one below sends
            // A0551E556, and the compiler picks between them by the argument's type.
            var result = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA08.ResponseA0551EA08>(request, "A0551EA08");
            if (result != null)
            {
                return result;
            }
            // A new, empty response is returned when the call gives none, so this method never
            // returns null.
            return new Allemex.Communication.VO.P8.A0551EA08.ResponseA0551EA08();
        }

        /// <summary>
        /// 参考价格点差查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <returns>响应</returns>
        public Allemex.Communication.VO.P8.A0551E556.ResponseA0551E556 GetQuickLockPriceDisCountPoints(Allemex.Communication.VO.P8.A0551E556.RequestA0551E556 request)
        {
            var result = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551E556.ResponseA0551E556>(request, "A0551E556");
            if (result != null)
            {
                return result;
            }
            // Same fallback as the A0551EA08 overload: a missing response becomes a new, empty
            // ResponseA0551E556.
            return new Allemex.Communication.VO.P8.A0551E556.ResponseA0551E556();
        }
    }
}
