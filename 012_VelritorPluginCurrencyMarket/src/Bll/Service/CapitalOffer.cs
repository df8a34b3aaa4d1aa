/*
 * Forwards typed requests to the backend: every method takes one ServiceIdEnums member, turns it
 * into the service ID string and hands the request to CommonService.Request, returning that call's
 * typed response. CapitalOffer holds four such calls and CatpitalOfferEdit two. Neither class
 * keeps any state, so the methods can be called in any order. The two paged calls,
 * GetCapitalOrders and GetCustProducts, also pass two page values and a ref ResponseMsgBodyComb,
 * and run OpenProcessing on the result. The other four return Request's result directly.
 */
using Allemex.Communication.VO.P8.A0541H236;
using Allemex.Communication.VO.P8.A0541H237;
using Allemex.Communication.VO.P8.A0541H217;
using Allemex.Communication.VO.P8.A0541H238;
using Allemex.Communication.VO.P8.A0541H242;
using Allemex.Communication.Msg;
using Velritor.Plugin.CurrencyMarket.Enums;

namespace Velritor.Plugin.CurrencyMarket.Bll.Service
{
    /// <summary>
    /// 资金/利率报价
    /// </summary>
    public class CapitalOffer : ICapitalOffer
    {
        #region 资金/利率报价

        /// <summary>
        /// 资金/利率报价订单查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541H236 GetCapitalOrders(RequestA0541H236 request,int CurrentPageSize ,int perPageSize,ref ResponseMsgBodyComb pageParam)
        {
            // An enum's ToString gives the member name, so serviceID here is the text A0541H236,
            // the same code as the namespace of the request and response types.
            string serviceID = ServiceIdEnums.A0541H236.ToString();
            // pageParam is passed on by ref, so any value Request assigns to it reaches the caller
            // once the call returns.
            return Allemex.Common.Service.CommonService.Request<ResponseA0541H236>(request, serviceID, CurrentPageSize, perPageSize, ref pageParam).OpenProcessing();
        }
       
        #endregion

        #region 市资金/利率报价修改详情查询

        /// <summary>
        ///  市资金/利率报价修改详情查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541H217 GetOffersDetails(RequestA0541H217 request)
        {
            string serviceID = ServiceIdEnums.A0541H217.ToString();
            // This is the unpaged form of Request: only the request and the service ID are passed,
            // and no OpenProcessing step follows.
            return Allemex.Common.Service.CommonService.Request<ResponseA0541H217>(request, serviceID);
        }

        #endregion

        #region 资金市场报价订单撤销

        /// <summary>
        ///  资金市场报价订单撤销
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541H238 RecallOffersOrders(RequestA0541H238 request)
        {
            string serviceID = ServiceIdEnums.A0541H238.ToString();
            return Allemex.Common.Service.CommonService.Request<ResponseA0541H238>(request, serviceID);
        }

        #endregion

        #region 资金/报价额度查询(客户级)

        /// <summary>
        /// 资金/报价额度查询(客户级)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541H242 GetCustomerQuota(RequestA0541H242 request)
        {
            string serviceID = ServiceIdEnums.A0541H242.ToString();
            return Allemex.Common.Service.CommonService.Request<ResponseA0541H242>(request, serviceID);
        }

        #endregion
    }

    /// <summary>
    /// 市场资金/利率报价新增/修改
    /// </summary>
    public class CatpitalOfferEdit : ICatpitalOfferEdit
    {
        #region 市场资金/利率报价新增/修改

        /// <summary>
        /// 市场资金/利率报价新增/修改
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541H237 AddOrEditOffersOrders(RequestA0541H237 request)
        {
            string serviceID = ServiceIdEnums.A0541H237.ToString();
            return Allemex.Common.Service.CommonService.Request<ResponseA0541H237>(request, serviceID);
        }

        #endregion

        #region 01067	搜索客户签约产品列表(模需)

        /// <summary>
        /// 搜索客户签约产品列表(模需)
        /// </summary>
        /// <param name="request">请求流水账户入参类</param>
        /// <returns>响应反馈信息</returns>
        public Allemex.Communication.VO.P8.A0541H214.ResponseA0541H214 GetCustProducts(Allemex.Communication.VO.P8.A0541H214.RequestA0541H214 request, int CurrentPageSize, int perPageSize, ref Allemex.Communication.Msg.ResponseMsgBodyComb pageParam)
        {
            // The types are fully qualified because the A0541H214 namespace isn't among this
            // file's using directives.
            string serviceID = Velritor.Plugin.CurrencyMarket.Enums.ServiceIdEnums.A0541H214.ToString();
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0541H214.ResponseA0541H214>(request, serviceID, CurrentPageSize, perPageSize, ref pageParam).OpenProcessing();
        }

        #endregion
    }
}
