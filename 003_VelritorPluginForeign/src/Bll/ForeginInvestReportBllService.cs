/*
 * Sends the smart-advisory report requests to the back end. Each method passes its request to
 * CommonService.Request with a fixed transaction code that matches the request type's name, and
 * returns the typed response unchanged. None of the methods catches exceptions, so failures reach
 * the caller; CashFlowBiz, for one, catches them and returns null. Only the report-list query is
 * paged.
 */
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551Z007;
using Allemex.Communication.VO.P8.A0551Z008;
using Allemex.Communication.VO.P8.A0551Z018;
using Allemex.Communication.VO.P8.A0551Z024;

namespace Velritor.Plugin.Foreign.Bll
{
    public class ForeginInvestReportBllService : IForeginInvestReportBllService
    {
        /// <summary>
        /// 智能分析对应的币种
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551EA21 QueryIvsCnsltCcy(RequestA0551EA21 request)
        {
            // Uses the same code, A0551EA21, as CashFlowBllService.QueryCurrency.
            // CashFlowBiz.GetCashFlowCcyPair reaches the back end through this method.
            return CommonService.Request<ResponseA0551EA21>(request, "A0551EA21");
        }

        /// <summary>
        /// 智能投顾分析报告
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551Z007 QueryIvsCnsltRptByIvsCnsltRptID(RequestA0551Z007 request)
        {
            return CommonService.Request<ResponseA0551Z007>(request, "A0551Z007");
        }

        /// <summary>
        /// 智能投顾分析列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="page"></param>
        /// <param name="pageCount"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        public ResponseA0551Z008 QueryIvsCnsltRptLstByCstIDFrnCyCcyCd(RequestA0551Z008 request, int page = 1, int pageCount = 700, ResponseMsgBodyComb pageParam = null)
        {
            // With the defaults, page 1 is requested with up to 700 records per page. When no
            // pageParam is supplied, a fresh ResponseMsgBodyComb is created so the paged overload
            // has an object to pass by ref. That object is local to this call, so any paging data
            // written to it cannot be read by the caller.
            if (pageParam == null)
            {
                pageParam = new ResponseMsgBodyComb();
            }
            return CommonService.Request<ResponseA0551Z008>(request, "A0551Z008", page, pageCount, ref pageParam);
        }

        /// <summary>
        /// 历史建议价格
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551Z024 QueryHistoryPriceByIvsCnsltRptID(RequestA0551Z024 request)
        {
            return CommonService.Request<ResponseA0551Z024>(request, "A0551Z024");
        }

        /// <summary>
        /// 汇率走势图信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551Z018 QueryCcyPairBsnDscByCcyPair(RequestA0551Z018 request)
        {
            return CommonService.Request<ResponseA0551Z018>(request, "A0551Z018");
        }
    }
}
