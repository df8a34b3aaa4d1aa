/*
 * Declares the business-layer contract that the currency market plugin uses for capital
 * quotations, returning plugin models rather than raw service responses. The paged queries take a
 * current page and a page size, plus a ResponseMsgBodyComb passed by ref, which the implementation
 * may read and replace. Historical export works in two steps: GetFileId yields an id, and
 * DownloadReport then takes that id.
 */
using System.Collections.Generic;
using Velritor.Plugin.CurrencyMarket.Model;
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P1.P1030C005;
using GalaSoft.MvvmLight.Messaging;

namespace Velritor.Plugin.CurrencyMarket.Bll.Interface
{/// <summary>
/// 资金报价
/// </summary>
    public interface ICapitalOfferBusiness
    {
        /// <summary>
        /// 获取资金订单信息（有查询条件）
        /// </summary>
        /// <param name="queryConditions">查询条件</param>
        List<OrderListModel> GetCapitalOrders(QueryConditions queryConditions, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// 获取资金订单信息(无查询条件)
        /// </summary>
        List<OrderListModel> GetCapitalOrders(int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// 获取历史订单文件Id
        /// </summary>
        string GetFileId(QueryHistoryOrdConditions queryConditions);

        /// <summary>
        /// Takes an id such as one from GetFileId and a target file path, and returns a bool
        /// result.
        /// </summary>
        bool DownloadReport(string p9FileId, string file);

        /// <summary>
        /// Takes the offer record id and returns quotation lists grouped by integer key; the out
        /// parameter carries a separate common model.
        /// </summary>
        Dictionary<int, List<OfferQuotationModel>> GetOffersDetails(string fndsTxnOfrRcrdID, out OfferQuotationCommonModel offerQuotationCommonModel);
        //获取历史订单
        List<OrderListModel> GetHistoryOrders(QueryHistoryOrdConditions queryConditions, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);
        //获取外汇币种字典
        List<Param> GetFnMkTnVrtyList(string fndsTxnDnMtdCd);
        //添加或编辑订单
        List<AddOrUpdateResult> AddOrUpdateOffersOrders(AddOrUpdateConditions addOrUpdateConditions);
        //撤销订单
        bool RecallOffersOrders(RecallConditions recallConditions);
        //获取交易员
        List<Param> GetTraders(int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// Paged like GetTraders, but returns FnMkTnOpntInfo entries instead of Param items.
        /// </summary>
        List<FnMkTnOpntInfo> GetCustProducts(int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// Takes no arguments, so the implementation must decide which customer's quota to request.
        /// </summary>
        CustomerQuotaModel GetCustomerQuota();
    }
}
