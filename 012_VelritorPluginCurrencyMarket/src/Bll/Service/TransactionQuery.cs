/*
 * Wraps the order, trade and history queries: each method builds a service ID string and passes
 * the typed request to CommonService.Request, returning its typed response. GetCapitalOrders,
 * GetCapitalHistoryOrders and GetTraders are paged: they take two page values and a ref
 * ResponseMsgBodyComb and run OpenProcessing on the result. ExportHistoryOrders and
 * GetFnMkTnVrtyList send only the request. The class has no fields, so the calls don't depend on
 * each other or on their order.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H200;
using Allemex.Communication.VO.P8.A0541H234;
using Allemex.Communication.VO.P8.A0541H236;
using Allemex.Communication.VO.P8.A0541H239;
using Allemex.Communication.VO.P8.A0541ET13;
using Velritor.Plugin.CurrencyMarket.Enums;
using Allemex.Communication.VO.P8.A0551R421;
namespace Velritor.Plugin.CurrencyMarket.Bll.Service
{
    /// <summary>
    /// 历史成交订单查询
    /// </summary>
    public class TransactionQuery : ITransactionQuery
    {
       
        #region 资金/利率报价成交历史订单查询

       /// <summary>
       /// 资金/利率报价订单历史订单查询
        /// </summary>
       /// <param name="request"></param>
        /// <param name="CurrentPageSize"></param>
        /// <param name="perPageSize"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        public ResponseA0551R421 GetCapitalOrders(RequestA0551R421 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
        {
            // Sends the A0551R421 request and response types under the A0551R421 service ID.
            string serviceID = "A0551R421";
            // Unlike the other methods, this ID is a literal rather than a ServiceIdEnums member,
            // so it stays as written if the enum changes. pageParam is passed on by ref, so the
            // caller sees any value Request assigns to it.
            return Allemex.Common.Service.CommonService.Request<ResponseA0551R421>(request, serviceID, CurrentPageSize, perPageSize, ref pageParam).OpenProcessing();
        }
        #endregion

        #region 查询历史资金成交

        /// <summary>
        /// 查询历史资金成交
        /// </summary>
        /// <param name="request"></param>
        /// <param name="CurrentPageSize"></param>
        /// <param name="perPageSize"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        public ResponseA0541H234 GetCapitalHistoryOrders(RequestA0541H234 request,int CurrentPageSize ,int perPageSize,ref ResponseMsgBodyComb pageParam)
        {
            // ServiceIdEnums.A0541H234.ToString() yields the member name, the text A0541H234, and
            // that is what Request receives.
            string serviceID = ServiceIdEnums.A0541H234.ToString();
            return Allemex.Common.Service.CommonService.Request<ResponseA0541H234>(request, serviceID,CurrentPageSize,perPageSize,ref pageParam).OpenProcessing();
        }

        #endregion

        /// <summary>
        /// 导出资金市场交易历史订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541H239 ExportHistoryOrders(RequestA0541H239 request)
        {
            string serviceID = ServiceIdEnums.A0541H239.ToString();
            // The export goes through the same unpaged Request call as any query; this method does
            // no file handling of its own.
            return Allemex.Common.Service.CommonService.Request<ResponseA0541H239>(request, serviceID);
        }

        /// <summary>
        /// 资金市场交易品种查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541H200 GetFnMkTnVrtyList(RequestA0541H200 request)
        {
            string serviceID = ServiceIdEnums.A0541H200.ToString();
            return Allemex.Common.Service.CommonService.Request<ResponseA0541H200>(request, serviceID);
        }

        #region 市场资金/利率报价交易查询
        /// <summary>
        /// 市场资金/利率报价交易查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="CurrentPageSize"></param>
        /// <param name="perPageSize"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        public ResponseA0541ET13 GetTraders(RequestA0541ET13 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
        {
            // This follows the same paged pattern as GetCapitalHistoryOrders, with the service ID
            // taken from the A0541ET13 member.
            string serviceID = ServiceIdEnums.A0541ET13.ToString();
            return Allemex.Common.Service.CommonService.Request<ResponseA0541ET13>(request, serviceID, CurrentPageSize, perPageSize, ref pageParam).OpenProcessing();
        }
        #endregion
    }
}
