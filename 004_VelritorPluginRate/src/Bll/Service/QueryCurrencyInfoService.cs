/*
 * Two pass-through queries: the currency-variety lookup goes out as P1551PC03 and the
 * settlement-account currency lookup as A0541ET68. Each reply is returned to the caller as
 * received, null included.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0541ET68;
using Allemex.Communication.VO.P8.P1551PC03;

namespace Velritor.Plugin.Rate.Bll.Service
{
    /// <summary>
    /// 查询汇率品种信息
    /// </summary>
    public class QueryCurrencyInfoService : IQueryCurrencyInfoService
    {
        /// <summary>
        /// 查询汇率品种信息，不区分衍生交易/即期交易
        /// </summary>
        public ResponseP1551PC03 QueryCurrencyInfo(RequestP1551PC03 request)
        {
            var response = CommonService.Request<ResponseP1551PC03>(request, "P1551PC03");
            return response;
        }

        /// <summary>
        /// 查询结算帐户的币种
        /// </summary>
        public ResponseA0541ET68 QueryCurrencyAccounter(RequestA0541ET68 request)
        {
            // A single ResponseA0541ET68 reply, returned as is.
            var list = CommonService.Request<ResponseA0541ET68>(request, "A0541ET68");
            return list;
        }
    }
}
