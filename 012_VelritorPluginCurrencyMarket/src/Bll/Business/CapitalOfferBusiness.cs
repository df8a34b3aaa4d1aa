/*
 * Turns capital-offer data between screen models and the request and response objects of remote
 * services. It covers current and history order queries, report export and download, offer
 * details, add, update and recall of orders, traders, counterparties, quota and business-date
 * lookups. Every request except the trader query, the add/update call and the business-date calls
 * starts from the shared baseModel snapshot of the current company and user, built once in the
 * constructor. Code fields are paired with display names from the ParamHandler code tables.
 * Trade-direction codes are mirrored by ConvertFnMkTnDrc on the way in and on the way out.
 * GetOrderList merges incoming order groups into an already loaded list and flags the fields that
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velritor.Plugin.CurrencyMarket.Bll.Interface;
using Velritor.Plugin.CurrencyMarket.Bll.Service;
using Velritor.Plugin.CurrencyMarket.Model;
using Allemex.Common.Service;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541H217;
using Allemex.Communication.VO.P8.A0541H236;
using Allemex.Communication.VO.P8.A0541H237;
using Allemex.Communication.VO.P8.A0541H238;
using Allemex.Communication.VO.P8.A0541H239;
using Allemex.Communication.VO.P8.A0541H234;
using Allemex.Core.Extension;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P8.A0541ET13;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H214;
using Allemex.Communication.VO.P8.A0541H242;
using Allemex.Communication.VO.P8.A0541PD01;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0551PD01;
using Allemex.Communication.VO.P1.P1030C009;

namespace Velritor.Plugin.CurrencyMarket.Bll.Business
{
    /// <summary>
    /// Holds three service wrappers and a request template, so one instance is bound to the company
    /// and user that were current when it was created.
    /// </summary>
    internal class CapitalOfferBusiness : ICapitalOfferBusiness
    {

        /// <summary>
        /// Wrapper used for current-order queries, offer details, recall and quota; it is created
        /// in the constructor and never replaced.
        /// </summary>
        ICapitalOffer iCapitalOffer;
        /// <summary>
        /// Wrapper used for history-order queries, history export and the trader list.
        /// </summary>
        ITransactionQuery iTransactionQuery;
        /// <summary>
        /// Wrapper used for adding and editing orders and for the counterparty list.
        /// </summary>
        ICatpitalOfferEdit iCatpitalOfferEdit;

        /// <summary>
        /// Request template filled by SetBaseModel. Each request built with baseModel.Map replaces
        /// the freshly created request object, so any per-call field must be assigned after the Map
        /// call, as the methods below do.
        /// </summary>
        BaseModel baseModel;
        /// <summary>
        /// Shared code-table lookup. The methods pass it a table id and a raw code and get back a
        /// display name; the raw code is kept next to each display value.
        /// </summary>
        ParamHandler paramHandler = ParamHandler.Instance;
        /// <summary>
        /// Shared environment that supplies the current company and user to SetBaseModel and
        /// GetTraders.
        /// </summary>
        Environments envInstance = Environments.Instance;
        /// <summary>
        /// 初始化方法
        /// </summary>
        public CapitalOfferBusiness()
        {
            // The concrete wrappers are created directly. SetBaseModel then reads CurCompany and
            // CurUser, so both must already be set when this class is constructed, and later
            // changes to them are not picked up.
            iCapitalOffer = new CapitalOffer(); 
            iTransactionQuery = new TransactionQuery();
            iCatpitalOfferEdit = new CatpitalOfferEdit();
            SetBaseModel();
        }

        /// <summary>
        /// 发起交易报价交易订单查询(资金)
        /// </summary>
        /// <param name="queryConditions">查询条件</param>
        /// <param name="CurrentPageSize">页码</param>
        /// <param name="perPageSize">每页大小</param>
        /// <param name="pageParam">分页返回元素</param>
        /// <returns></returns>
        public List<OrderListModel> GetCapitalOrders(QueryConditions queryConditions, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
        {
            // Multiplier for prices in offer mode "0": a price text of "1.5" is shown as 1.5 * 100
            // = 150, formatted as "150.00".
            const int zsBase = 100;//折算系数基准

            List<OrderListModel> orderList = null;
            var request = new RequestA0541H236() { CstID = queryConditions.CstID, CstNm = queryConditions.CstNm };
            request = baseModel.Map<BaseModel, RequestA0541H236>();
            // The business date comes from A0541PD01 first. GetCurBusinessDate returns null when
            // that call throws, and in that case the date from the second business-date service is
            // used.
            var curBusinessDate = GetCurBusinessDate();
            if (curBusinessDate == null)
            {
                curBusinessDate = GetCurBusinessNDate();
            }

            // The inquiry date is sent as yyyyMMdd text derived from the business date.
            request.EnqrDt = curBusinessDate.Convert2DateTime().ToString("yyyyMMdd");

            // pageParam is passed by ref, so paging data from the service reaches the caller even
            // when no orders are returned.
            var response = this.iCapitalOffer.GetCapitalOrders(request, CurrentPageSize, perPageSize, ref pageParam);

            // When the response or its order group is null or empty, orderList stays null rather
            // than becoming an empty list, so callers must handle null.
            if (response != null && response.OrdrGrp != null && response.OrdrGrp.Count > 0)
            {
                orderList = new List<OrderListModel>();

                foreach (var orderGrp in response.OrdrGrp)//List<OrdrGrp>
                {
                    OrderListModel orderModel = new OrderListModel();
                    orderModel.FndsTxnOrdrRcrdID = orderGrp.FndsTxnOrdrRcrdID;//交易订单记录ID
                    orderModel.EnqySrcCd = orderGrp.EnqySrcCd;//询价来源代码
                    // Each *Display field is a name looked up from a code table by id and raw
                    // value. The raw code is kept beside it for later requests and for the
                    // comparisons in GetOrderList.
                    orderModel.EnqySrcCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("142249", orderGrp.EnqySrcCd);
                    orderModel.EntrstCtOfTm = orderGrp.EntrstCtOfTm;//交易系统截止时间
                    // The cut-off time is shortened to an HH:mm form by FormatDateTime, for
                    // example "093000" becomes "09:30".
                    orderModel.EntrstCtOfTmDisplay = FormatDateTime(orderGrp.EntrstCtOfTm);
                    orderModel.FndsTxnOrdrStCd = orderGrp.FndsTxnOrdrStCd;//交易订单状态代码
                    orderModel.FndsTxnOrdrStCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("156864", orderGrp.FndsTxnOrdrStCd);
                    orderModel.FnMkTnOpntID = orderGrp.FnMkTnOpntID;//金融市场交市代号
                    orderModel.FnMkTnOpntNm = orderGrp.FnMkTnOpntNm;//金融市场交易机构
                    // The direction is mirrored before it is stored, for example a service value
                    // "03" is held and displayed as "04". The display lookup on the next line
                    // therefore uses the mirrored code.
                    orderModel.FnMkTnDrcCd = ConvertFnMkTnDrc(orderGrp.FnMkTnDrcCd);//金融市场交易方向代码
                    orderModel.FnMkTnDrcCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("112938", orderModel.FnMkTnDrcCd);
                    orderModel.FnMkTnVrtyCd = orderGrp.FnMkTnVrtyCd;//金融市场交易品种代码
                    orderModel.FnMkTnVrtyCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("121535", orderGrp.FnMkTnVrtyCd);

                    orderModel.ActPrchDys = orderGrp.ActPrchDys;//实际购买天数
                    orderModel.ClSpCd = orderGrp.ClSpCd;//清算速度代码
                    orderModel.ClSpCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("106796", orderGrp.ClSpCd);
                    orderModel.ValDt = orderGrp.ValDt;//起息日
                    // Dates arrive as yyyyMMdd text and are reformatted for display as yyyy/MM/dd;
                    // the raw text is kept in ValDt and ExDat.
                    orderModel.ValDtDisplay = orderGrp.ValDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");//起息日
                    orderModel.ExDat = orderGrp.ExDat;//到期日
                    orderModel.ExDatDisplay = orderGrp.ExDat.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");//到期日
                    orderModel.FndsTxnDclPrcDsc = orderGrp.FndsTxnDclPrcDsc;//发起方价格描述
                    // Only mode "0" prices are scaled. For example "2.3456" becomes 234.56 and is
                    // shown as "234.56". Prices in any other mode, or with a blank mode, show the
                    // raw text.
                    if (!string.IsNullOrWhiteSpace(orderGrp.FndsTxnOfrModCd) && orderGrp.FndsTxnOfrModCd == "0")
                    {
                        orderModel.FndsTxnDclPrcDscDisplay = string.Format("{0:N2}", orderGrp.FndsTxnDclPrcDsc.ToNullableDecimal() * zsBase);//发起方非万元单位价格根据折算系数进行了处理。
                    }
                    else
                    {
                        orderModel.FndsTxnDclPrcDscDisplay = orderGrp.FndsTxnDclPrcDsc;
                    }
                    orderModel.FndsTxnOfrModCd = orderGrp.FndsTxnOfrModCd;//发起方报价模式
                    orderModel.FndsTxnDcAmt = orderGrp.FndsTxnDcAmt;//发起方成交量
                    // N2 formatting uses the current culture's group and decimal separators. A
                    // null nullable decimal formats as an empty string.
                    orderModel.FndsTxnDcAmtDisplay = string.Format("{0:N2}", orderGrp.FndsTxnDcAmt.ToNullableDecimal());
                    orderModel.FndsTxnCfmPrcDsc = orderGrp.FndsTxnCfmPrcDsc;//确认方价格描述
                    // The confirming-side price is scaled only when the initiator's mode code is
                    // non-blank and the confirming side's mode code is "0"; otherwise the raw text
                    // is shown.
                    if (!string.IsNullOrWhiteSpace(orderGrp.FndsTxnOfrModCd) && orderGrp.FndsTxnCfmOfrModCd == "0")
                    {
                        orderModel.FndsTxnCfmPrcDscDisplay = string.Format("{0:N2}", orderGrp.FndsTxnCfmPrcDsc.ToNullableDecimal() * zsBase);//确认方非万元单位价格根据折算系数进行了处理。
                    }
                    else
                    {
                        orderModel.FndsTxnCfmPrcDscDisplay = orderGrp.FndsTxnCfmPrcDsc;
                    }
                    orderModel.FndsTxnCfmAmt = orderGrp.FndsTxnCfmAmt;//确认方金额
                    orderModel.FndsTxnCfmAmtDisplay = string.Format("{0:N2}", orderGrp.FndsTxnCfmAmt.ToNullableDecimal());
                    orderModel.CcyCd = orderGrp.CcyCd;//币种代码
                    // Currency uses the English-name lookup, unlike the other code fields, which
                    // use the plain name lookup.
                    orderModel.CcyCdDisPlay = paramHandler.GetParamEnNmBySrcEntIdAndVal("106784", orderGrp.CcyCd);
                    // OrderKey is derived from the raw status, for example status "06" gives key
                    // "01" (see ConvertOrderKey).
                    orderModel.OrderKey = ConvertOrderKey(orderModel.FndsTxnOrdrStCd);//订单对应key直观
                    orderModel.OvrlsttnTrckNo = orderGrp.OvrlsttnTrckNo;//跨系统轨迹编号

                    orderModel.FndsTxnOfrDtlID = orderGrp.FndsTxnOfrDtlID;//资金业务交易报价明细记录ID
                    orderModel.FndsTxnOfrRcrdID = orderGrp.FndsTxnOfrRcrdID;//资金业务交易报价信息记录ID
                    // For statuses 03 to 06, CheckedStatus and IsEnableEdit are both forced to
                    // false. Orders in any other status keep whatever values OrderListModel starts
                    // with.
                    if (orderGrp.FndsTxnOrdrStCd == "03"
                        || orderGrp.FndsTxnOrdrStCd == "04"
                        || orderGrp.FndsTxnOrdrStCd == "05"
                        || orderGrp.FndsTxnOrdrStCd == "06")
                    {
                        orderModel.CheckedStatus = false; //仅交易确认和指令发送状态，checkbox可用
                        orderModel.IsEnableEdit = false;//仅交易确认和指令发送状态，支持改单

                    }
                    // All six change flags start at "00". GetOrderList later sets a flag to "01"
                    // when an incoming update carries a different value for that field.
                    orderModel.FnMkTnVrtyCdStatus = "00";//默认无变化
                    orderModel.ActPrchDysStatus = "00";//默认无变化
                    orderModel.FndsTxnCfmPrcDscStatus = "00";//默认无变化
                    orderModel.FndsTxnCfmAmtStatus = "00";//默认无变化
                    orderModel.ValDtStatus = "00";//默认无变化
                    orderModel.ExDatStatus = "00";//默认无变化
                    orderList.Add(orderModel);
                }

                // Rows are ordered by status code text, ascending. Within the same status they are
                // ordered by cut-off time text, descending.
                orderList = orderList.OrderBy(o => o.FndsTxnOrdrStCd).ThenByDescending(o => o.EntrstCtOfTm).ToList();//排序
            }

            return orderList;
        }

        /// <summary>
        /// 发起交易报价交易订单状态转换
        /// </summary>
        /// <param name="fndsTxnOrdrStCd"></param>
        /// <returns></returns>
        private string ConvertOrderKey(string fndsTxnOrdrStCd)
        {
            // Maps the raw status to a display key: 06→01, 05→04, 04→05, 03→03, 02→06, 01→02.
            string result = string.Empty;
            //交易订单状态（交易状态）
            //151913-01-发布成功待审核
            //151913-02-发布失败
            //151913-03-交易成功
            //151913-04-指令发送
            //151913-05-等待成交
            //151913-06-事后核实
            //03 04 06 05 02 01
            if (string.IsNullOrWhiteSpace(fndsTxnOrdrStCd))
            {
                // A null, empty or whitespace status is returned unchanged, so a null status gives
                // a null key.
                return fndsTxnOrdrStCd;
            }

            switch (fndsTxnOrdrStCd)
            {
                case "06":
                    result = "01";//发布成功待审核 待确认
                    break;
                case "05":
                    result = "04";//已确认 等待成交
                    break;
                case "04":
                    result = "05";//指令发送 待成交
                    break;
                case "03":
                    result = "03";//交易确认 交易成功
                    break;
                case "02":
                    result = "06";//插入待审核数据失败，本条数据会在"X小时后自动更改成功"，这里先显示为无效 插入失败
                    break;
                case "01":
                    result = "02";//事后核实 被动成交
                    break;
                default:
                    // Unknown status codes pass through unchanged, for example "09" stays "09".
                    result = fndsTxnOrdrStCd;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 发起交易报价交易订单查询(资金)
        /// </summary>
        /// <param name="CurrentPageSize">页码</param>
        /// <param name="perPageSize">每页大小</param>
        /// <param name="pageParam">分页返回元素</param>
        /// <returns></returns>
        public List<OrderListModel> GetCapitalOrders(int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
        {
            return null;
        }

        /// <summary>
        /// Builds the same filter as GetHistoryOrders, but for the H239 export request. It returns
        /// the attachment file name from the response, or "" when the response is null.
        /// </summary>
        public string GetFileId(QueryHistoryOrdConditions queryConditions)
        {
            string result = "";

            RequestA0541H239 request = new RequestA0541H239();
            request = baseModel.Map<BaseModel, RequestA0541H239>();
            request.StrtValDt = queryConditions.StrtValDt;
            request.EndValDt = queryConditions.EndValDt;
            request.StrtExDat = queryConditions.StrtExDat;
            request.EndExDat = queryConditions.EndExDat;
            request.RmanDysLwrLmtVal = queryConditions.RmanDysLwrLmtVal;
            request.RmanDysUpLmVal = queryConditions.RmanDysUpLmVal;
            request.FnMkTnOpntID = queryConditions.FnMkTnOpntID;
            request.FnMkTnOpntNm = queryConditions.FnMkTnOpntNm;
            // The variety, trader, id and status groups are copied field by field into the
            // service's own group types by Map.
            request.VRTYGRP = queryConditions.VRTYGRP.Map<Velritor.Plugin.CurrencyMarket.Model.VrtyGrp, Allemex.Communication.VO.P8.A0541H239.VrtyGrp>();

            // The direction group is attached only when the caller supplied at least one
            // direction. Each direction is mirrored first, for example "07" is sent as "08".
            List<Allemex.Communication.VO.P8.A0541H239.DrcGrp> drcGrp = new List<Allemex.Communication.VO.P8.A0541H239.DrcGrp>();
            if (queryConditions.DRCGRP != null && queryConditions.DRCGRP.Count > 0)
            {
                foreach (var item in queryConditions.DRCGRP)
                {
                    var paramModel = new Allemex.Communication.VO.P8.A0541H239.DrcGrp();
                    paramModel.FnMkTnDrcCd = ConvertFnMkTnDrc(item.FnMkTnDrcCd); ;
                    drcGrp.Add(paramModel);
                }
                request.DRCGRP = drcGrp;
            }
            request.TRDRGRP = queryConditions.TRDRGRP.Map<Velritor.Plugin.CurrencyMarket.Model.TrdrGrp, Allemex.Communication.VO.P8.A0541H239.TrdrGrp>();
            request.IDGRP = queryConditions.IDGRP.Map<Velritor.Plugin.CurrencyMarket.Model.IdGrp, Allemex.Communication.VO.P8.A0541H239.IdGrp>();
            request.STGRP = queryConditions.STGRP.Map<Velritor.Plugin.CurrencyMarket.Model.StGrp, Allemex.Communication.VO.P8.A0541H239.StGrp>();

            // The export call returns a file reference instead of rows. Its AtchFileNm is the
            // value that GetFileId hands back to its caller.
            var response = iTransactionQuery.ExportHistoryOrders(request);//报表

            if (response != null)
            {
                result = response.AtchFileNm;
            }

            return result;
        }

        /// <summary>
        /// Downloads the stored file identified by p9FileId to the path in file. It returns true
        /// when Download completes without throwing; any exception is logged and swallowed, so
        /// callers only see false.
        /// </summary>
        public bool DownloadReport(string p9FileId, string file)
        {
            bool result = false;
            try
            {
                CommonService.Download(new RequestP1030C009() { P9BusId = p9FileId }, "P1030C009", file);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                Allemex.Core.Logger.LogHelper.Error("CapitalOfferBusiness DownloadReport", ex);
            }
            return result;
        }

        /// <summary>
        /// Loads one offer record and splits its four detail groups into lists keyed 1 to 4. Header
        /// fields go into the out model.
        /// </summary>
        public Dictionary<int, List<OfferQuotationModel>> GetOffersDetails(string fndsTxnOfrRcrdID, out OfferQuotationCommonModel offerQuotationCommonModel)
        {
            const int zsBase = 100;//折算系数基准
            // The out model is always a new instance, so it is non-null even when the service
            // returns nothing. Its fields are then simply left unset.
            offerQuotationCommonModel = new OfferQuotationCommonModel();

            // The dictionary stays null unless at least one of the four groups has items. A key
            // exists only for a group that had entries.
            Dictionary<int, List<OfferQuotationModel>> dictionaryModel = null;

            RequestA0541H217 request = new RequestA0541H217();
            request = baseModel.Map<BaseModel, RequestA0541H217>();
            request.FndsTxnOfrRcrdID = fndsTxnOfrRcrdID;

            var response = iCapitalOffer.GetOffersDetails(request);

            if (response != null)
            {
                offerQuotationCommonModel.FndsTxnOfrRcrdID = response.FndsTxnOfrRcrdID;//资金交易报价报价记录
                offerQuotationCommonModel.FndsTxnOfrTtl = response.FndsTxnOfrTtl;//报价提要
                offerQuotationCommonModel.EntrstCtOfTm = response.EntrstCtOfTm;//交易系统截止时间
                offerQuotationCommonModel.FlAmtInd = response.FlAmtInd;//成交量标识
                offerQuotationCommonModel.TrdrID = response.TrdrID;//交易员ID
                offerQuotationCommonModel.TrdrNm = response.TrdrNm;//交易员名称
                offerQuotationCommonModel.FndsTxnOfrRcrdID = response.FndsTxnOfrRcrdID;//资金交易报价记录号

                offerQuotationCommonModel.EnqySrcCd = response.EnqySrcCd;//询价来源代码

                // Group one, key 1. Every entry in it gets direction "03".
                if (response.ZYSHGOUTGRP != null && response.ZYSHGOUTGRP.Count > 0)//转移存放-双向报价类型
                {
                    List<OfferQuotationModel> zyqtig = new List<OfferQuotationModel>();
                    foreach (var zyshgOutItem in response.ZYSHGOUTGRP)
                    {
                        OfferQuotationModel offerModel = new OfferQuotationModel();
                        offerModel.FndsTxnOfrDtlID = zyshgOutItem.FndsTxnOfrDtlID;//资金交易报价明细记录
                        offerModel.FnMkTnVrtyCd = zyshgOutItem.FnMkTnVrtyCd;//金融市场交易品种代码
                        offerModel.FnMkTnVrtyCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("121535", zyshgOutItem.FnMkTnVrtyCd);//金融市场交易品种
                        offerModel.ActPrchDys = zyshgOutItem.ActPrchDys;//实际购买天数
                        offerModel.ValDt = zyshgOutItem.ValDt;//起息日
                        offerModel.ValDtDisplay = zyshgOutItem.ValDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                        offerModel.ExDat = zyshgOutItem.ExDat;//到期日
                        offerModel.ExDatDisplay = zyshgOutItem.ExDat.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                        offerModel.FndsTxnOfrModCd = zyshgOutItem.FndsTxnOfrModCd;//资金交易报价模式代码
                        offerModel.FndsTxnOfrPrcDsc = zyshgOutItem.FndsTxnOfrPrcDsc;//资金交易报价价格描述
                        // A mode "0" price is multiplied by zsBase, for example "0.75" is shown as
                        // "75.00"; other modes keep the raw text.
                        if (offerModel.FndsTxnOfrModCd == "0")
                        {
                            offerModel.FndsTxnOfrPrcDscDisplay = string.Format("{0:N2}", zyshgOutItem.FndsTxnOfrPrcDsc.ToNullableDecimal() * zsBase);//万元报价需乘以折算系数展示
                        }
                        else
                        {
                            offerModel.FndsTxnOfrPrcDscDisplay = zyshgOutItem.FndsTxnOfrPrcDsc;//非万元报价展示原始值
                        }
                        offerModel.CcyCd = zyshgOutItem.CcyCd;//货币代码
                        offerModel.FndsTxnOfrAncStCd = zyshgOutItem.FndsTxnOfrAncSt;//资金交易报价公布状态
                        // The direction is fixed per group (03, 04, 07 and 08 for keys 1 to 4) and
                        // is not passed through ConvertFnMkTnDrc.
                        offerModel.FnMkTnDrcCd = "03";//金融市场交易方向代码
                        offerModel.FnMkTnDrcCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("112938", offerModel.FnMkTnDrcCd);
                        // The clearing-speed code is always set to "01" here, whatever the
                        // response holds.
                        offerModel.ClSpCd = "01";//清算速度代码
                        offerModel.ClSpCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("106796", offerModel.ClSpCd);
                        zyqtig.Add(offerModel);
                    }

                    if (zyqtig.Count > 0)
                    {
                        dictionaryModel = new Dictionary<int, List<OfferQuotationModel>>();
                        // Key 1 is the first key that can be added, so the dictionary is created
                        // here without a null check.
                        dictionaryModel[1] = zyqtig;
                    }
                }
                // Group two, key 2, direction "04". From here on the dictionary is created lazily,
                // by whichever group is the first to have items.
                if (response.ZYSHGINGRP != null && response.ZYSHGINGRP.Count > 0)//转移存放-双向报价类型ing
                {
                    List<OfferQuotationModel> zyqtigCopy = new List<OfferQuotationModel>();
                    foreach (var zyshgInItem in response.ZYSHGINGRP)
                    {
                        OfferQuotationModel offerModel = new OfferQuotationModel();
                        offerModel.FndsTxnOfrDtlID = zyshgInItem.FndsTxnOfrDtlID;//资金交易报价明细记录
                        offerModel.FnMkTnVrtyCd = zyshgInItem.FnMkTnVrtyCd;//金融市场交易品种代码
                        offerModel.FnMkTnVrtyCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("121535", zyshgInItem.FnMkTnVrtyCd);//金融市场交易品种
                        offerModel.ActPrchDys = zyshgInItem.ActPrchDys;//实际购买天数
                        offerModel.ValDt = zyshgInItem.ValDt;//起息日
                        offerModel.ValDtDisplay = zyshgInItem.ValDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                        offerModel.ExDat = zyshgInItem.ExDat;//到期日
                        offerModel.ExDatDisplay = zyshgInItem.ExDat.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                        offerModel.FndsTxnOfrModCd = zyshgInItem.FndsTxnOfrModCd;//资金交易报价模式代码
                        offerModel.FndsTxnOfrPrcDsc = zyshgInItem.FndsTxnOfrPrcDsc;//资金交易报价价格描述
                        if (offerModel.FndsTxnOfrModCd == "0")
                        {
                            offerModel.FndsTxnOfrPrcDscDisplay = string.Format("{0:N2}", zyshgInItem.FndsTxnOfrPrcDsc.ToNullableDecimal() * zsBase);//万元报价需乘以折算系数展示
                        }
                        else
                        {
                            offerModel.FndsTxnOfrPrcDscDisplay = zyshgInItem.FndsTxnOfrPrcDsc;//非万元报价展示原始值
                        }
                        offerModel.CcyCd = zyshgInItem.CcyCd;//货币代码
                        offerModel.FndsTxnOfrAncStCd = zyshgInItem.FndsTxnOfrAncSt;//资金交易报价公布状态
                        offerModel.FnMkTnDrcCd = "04";//金融市场交易方向代码
                        offerModel.FnMkTnDrcCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("112938", offerModel.FnMkTnDrcCd);
                        offerModel.ClSpCd = "01";//清算速度代码
                        offerModel.ClSpCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("106796", offerModel.ClSpCd);
                        zyqtigCopy.Add(offerModel);
                    }

                    if (zyqtigCopy.Count > 0)
                    {
                        if (dictionaryModel == null)
                        {
                            dictionaryModel = new Dictionary<int, List<OfferQuotationModel>>();
                        }
                        dictionaryModel[2] = zyqtigCopy;
                    }
                }
                // Group three, key 3, direction "07".
                if (response.ZJCJOUTGRP != null && response.ZJCJOUTGRP.Count > 0)// 转移存放-定向报价类型
                {
                    List<OfferQuotationModel> zyqt = new List<OfferQuotationModel>();
                    foreach (var zjcjOutItem in response.ZJCJOUTGRP)
                    {
                        OfferQuotationModel offerModel = new OfferQuotationModel();
                        offerModel.FndsTxnOfrDtlID = zjcjOutItem.FndsTxnOfrDtlID;//资金交易报价明细记录
                        offerModel.FnMkTnVrtyCd = zjcjOutItem.FnMkTnVrtyCd;//金融市场交易品种代码
                        offerModel.FnMkTnVrtyCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("121535", zjcjOutItem.FnMkTnVrtyCd);//金融市场交易品种
                        offerModel.ActPrchDys = zjcjOutItem.ActPrchDys;//实际购买天数
                        offerModel.ValDt = zjcjOutItem.ValDt;//起息日
                        offerModel.ValDtDisplay = zjcjOutItem.ValDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                        offerModel.ExDat = zjcjOutItem.ExDat;//到期日
                        offerModel.ExDatDisplay = zjcjOutItem.ExDat.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                        offerModel.FndsTxnOfrModCd = zjcjOutItem.FndsTxnOfrModCd;//资金交易报价模式代码
                        offerModel.FndsTxnOfrPrcDsc = zjcjOutItem.FndsTxnOfrPrcDsc;//资金交易报价价格描述
                        if (offerModel.FndsTxnOfrModCd == "0")
                        {
                            offerModel.FndsTxnOfrPrcDscDisplay = string.Format("{0:N2}", zjcjOutItem.FndsTxnOfrPrcDsc.ToNullableDecimal() * zsBase);//万元报价需乘以折算系数展示
                        }
                        else
                        {
                            offerModel.FndsTxnOfrPrcDscDisplay = zjcjOutItem.FndsTxnOfrPrcDsc;//非万元报价展示原始值
                        }
                        offerModel.CcyCd = zjcjOutItem.CcyCd;//货币代码
                        offerModel.FnMkTnDrcCd = "07";//金融市场交易方向代码
                        offerModel.FnMkTnDrcCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("112938", offerModel.FnMkTnDrcCd);
                        offerModel.FndsTxnOfrAncStCd = zjcjOutItem.FndsTxnOfrAncSt;//资金交易报价公布状态
                        offerModel.ClSpCd = "01";//清算速度代码
                        offerModel.ClSpCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("106796", offerModel.ClSpCd);
                        zyqt.Add(offerModel);
                    }

                    if (zyqt.Count > 0)
                    {
                        if (dictionaryModel == null)
                        {
                            dictionaryModel = new Dictionary<int, List<OfferQuotationModel>>();
                        }
                        dictionaryModel[3] = zyqt;//收到该机构的定向报价，我方需要响应该机构
                    }
                }

                // Group four, key 4, direction "08".
                if (response.ZJCJINGRP != null && response.ZJCJINGRP.Count > 0)//转移存放-定向报价类型ing
                {
                    List<OfferQuotationModel> zyqtCopy = new List<OfferQuotationModel>();//转移存放-定向报价类型复本
                    foreach (var zjcjInItem in response.ZJCJINGRP)
                    {
                        OfferQuotationModel offerModel = new OfferQuotationModel();
                        offerModel.FndsTxnOfrDtlID = zjcjInItem.FndsTxnOfrDtlID;//资金交易报价明细记录
                        offerModel.FnMkTnVrtyCd = zjcjInItem.FnMkTnVrtyCd;//金融市场交易品种代码
                        offerModel.FnMkTnVrtyCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("121535", zjcjInItem.FnMkTnVrtyCd);//金融市场交易品种
                        offerModel.ActPrchDys = zjcjInItem.ActPrchDys;//实际购买天数
                        offerModel.ValDt = zjcjInItem.ValDt;//起息日
                        offerModel.ValDtDisplay = zjcjInItem.ValDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                        offerModel.ExDat = zjcjInItem.ExDat;//到期日
                        offerModel.ExDatDisplay = zjcjInItem.ExDat.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                        offerModel.FndsTxnOfrModCd = zjcjInItem.FndsTxnOfrModCd;//资金交易报价模式代码
                        offerModel.FndsTxnOfrPrcDsc = zjcjInItem.FndsTxnOfrPrcDsc;//资金交易报价价格描述
                        if (offerModel.FndsTxnOfrModCd == "0")
                        {
                            offerModel.FndsTxnOfrPrcDscDisplay = string.Format("{0:N2}", zjcjInItem.FndsTxnOfrPrcDsc.ToNullableDecimal() * zsBase);//万元报价需乘以折算系数展示
                        }
                        else
                        {
                            offerModel.FndsTxnOfrPrcDscDisplay = zjcjInItem.FndsTxnOfrPrcDsc;//非万元报价展示原始值
                        }
                        offerModel.CcyCd = zjcjInItem.CcyCd;//货币代码
                        offerModel.FndsTxnOfrAncStCd = zjcjInItem.FndsTxnOfrAncSt;//资金交易报价公布状态
                        offerModel.FnMkTnDrcCd = "08";//金融市场交易方向代码
                        offerModel.FnMkTnDrcCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("112938", offerModel.FnMkTnDrcCd);
                        offerModel.ClSpCd = "01";//清算速度代码
                        offerModel.ClSpCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("106796", offerModel.ClSpCd);
                        zyqtCopy.Add(offerModel);
                    }
                    if (zyqtCopy.Count > 0)
                    {
                        if (dictionaryModel == null)
                        {
                            dictionaryModel = new Dictionary<int, List<OfferQuotationModel>>();
                        }
                        dictionaryModel[4] = zyqtCopy;//客户的交易员收到对手定向报价，需要响应该定向报价
                    }
                }
            }
            return dictionaryModel;
        }

        /// <summary>
        /// Queries history orders with the caller's filters and paging, and maps each returned row
        /// into an OrderListModel for display.
        /// </summary>
        public List<OrderListModel> GetHistoryOrders(QueryHistoryOrdConditions queryConditions, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
        {
            const int zsBase = 100;//折算系数基准

            List<OrderListModel> orderList = null;
            var request = new RequestA0541H234();
            // Filter fields are set only after the base map, because the map replaces the request
            // object.
            request = baseModel.Map<BaseModel, RequestA0541H234>();
            request.StrtValDt = queryConditions.StrtValDt;
            request.EndValDt = queryConditions.EndValDt;
            request.StrtExDat = queryConditions.StrtExDat;
            request.EndExDat = queryConditions.EndExDat;
            request.RmanDysLwrLmtVal = queryConditions.RmanDysLwrLmtVal;
            request.RmanDysUpLmVal = queryConditions.RmanDysUpLmVal;
            request.FnMkTnOpntID = queryConditions.FnMkTnOpntID;
            request.FnMkTnOpntNm = queryConditions.FnMkTnOpntNm;
            request.VRTYGRP = queryConditions.VRTYGRP.Map<Velritor.Plugin.CurrencyMarket.Model.VrtyGrp, Allemex.Communication.VO.P8.A0541H234.VrtyGrp>();

            List<Allemex.Communication.VO.P8.A0541H234.DrcGrp> drcGrp = new List<Allemex.Communication.VO.P8.A0541H234.DrcGrp>();
            // As in GetFileId, directions are mirrored and attached only when the caller supplied
            // some.
            if (queryConditions.DRCGRP != null && queryConditions.DRCGRP.Count > 0)
            {
                foreach (var item in queryConditions.DRCGRP)
                {
                    var paramModel = new Allemex.Communication.VO.P8.A0541H234.DrcGrp();
                    paramModel.FnMkTnDrcCd = ConvertFnMkTnDrc(item.FnMkTnDrcCd); ;
                    drcGrp.Add(paramModel);
                }
                request.DRCGRP = drcGrp;
            }
            request.TRDRGRP = queryConditions.TRDRGRP.Map<Velritor.Plugin.CurrencyMarket.Model.TrdrGrp, Allemex.Communication.VO.P8.A0541H234.TrdrGrp>();
            request.IDGRP = queryConditions.IDGRP.Map<Velritor.Plugin.CurrencyMarket.Model.IdGrp, Allemex.Communication.VO.P8.A0541H234.IdGrp>();
            request.STGRP = queryConditions.STGRP.Map<Velritor.Plugin.CurrencyMarket.Model.StGrp, Allemex.Communication.VO.P8.A0541H234.StGrp>();

            // Returns null when no rows come back; paging data is still written to pageParam.
            var response = this.iTransactionQuery.GetCapitalHistoryOrders(request, CurrentPageSize, perPageSize, ref pageParam);

            if (response != null && response.OrdrGRP != null && response.OrdrGRP.Count > 0)
            {
                orderList = new List<OrderListModel>();

                foreach (var orderGrp in response.OrdrGRP)//List<OrdrGrp>
                {
                    OrderListModel orderModel = new OrderListModel();
                    orderModel.FndsTxnOrdrRcrdID = orderGrp.FndsTxnOrdrRcrdID;//交易订单记录ID
                    orderModel.EnqySrcCd = orderGrp.EnqySrcCd;//询价来源代码
                    orderModel.EnqySrcCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("142249", orderGrp.EnqySrcCd);
                    orderModel.EntrstCtOfTm = orderGrp.EntrstCtOfTm;//交易系统截止时间
                    // Here the cut-off time is parsed as a full yyyyMMddHHmmss timestamp and shown
                    // as yyyy/MM/dd HH:mm, unlike the HH:mm form built by FormatDateTime for
                    // current orders.
                    orderModel.EntrstCtOfTmDisplay = orderGrp.EntrstCtOfTm.ParseExactValueToStr("yyyyMMddHHmmss", "yyyy/MM/dd HH:mm");
                    orderModel.FndsTxnOrdrStCd = orderGrp.FndsTxnOrdrStCd;//交易订单状态代码
                    orderModel.FndsTxnOrdrStCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("156864", orderGrp.FndsTxnOrdrStCd);
                    orderModel.FnMkTnOpntID = orderGrp.FnMkTnOpntID;//金融市场交市代号
                    orderModel.FnMkTnOpntNm = orderGrp.FnMkTnOpntNm;//金融市场交易机构
                    orderModel.FnMkTnDrcCd = ConvertFnMkTnDrc(orderGrp.FnMkTnDrcCd);//金融市场交易方向代码
                    orderModel.FnMkTnDrcCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("112938", orderModel.FnMkTnDrcCd);
                    orderModel.FnMkTnVrtyCd = orderGrp.FnMkTnVrtyCd;//金融市场交易品种代码
                    orderModel.FnMkTnVrtyCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("121535", orderGrp.FnMkTnVrtyCd);
                    orderModel.ActPrchDys = orderGrp.ActPrchDys;//实际购买天数
                    orderModel.ClSpCd = orderGrp.ClSpCd;//清算速度代码
                    orderModel.ClSpCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("106796", orderGrp.ClSpCd);
                    orderModel.ValDt = orderGrp.ValDt;//起息日
                    orderModel.ValDtDisplay = orderGrp.ValDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                    orderModel.ExDat = orderGrp.ExDat;//到期日
                    orderModel.ExDatDisplay = orderGrp.ExDat.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                    orderModel.FndsTxnCfmPrcDsc = orderGrp.FndsTxnCfmPrcDsc;//交易确认方价格描述
                    // The confirming price is scaled by zsBase regardless of its mode code, for
                    // example "1.2" becomes "120.00".
                    orderModel.FndsTxnCfmPrcDscDisplay = string.Format("{0:N2}", orderGrp.FndsTxnCfmPrcDsc.ToNullableDecimal() * zsBase);//交易确认方价格根据折算系数进行了处理。
                    // A null nullable product formats as an empty string, and in that case the raw
                    // price text is shown instead.
                    if (string.IsNullOrWhiteSpace(orderModel.FndsTxnCfmPrcDscDisplay))
                    {
                        orderModel.FndsTxnCfmPrcDscDisplay = orderGrp.FndsTxnCfmPrcDsc;
                    }

                    orderModel.FndsTxnCfmAmt = orderGrp.FndsTxnCfmAmt;//交易确认方金额
                    orderModel.FndsTxnCfmAmtDisplay = string.Format("{0:N2}", orderGrp.FndsTxnCfmAmt.ToNullableDecimal());
                    orderModel.CcyCd = orderGrp.CcyCd;//币种代码
                    orderModel.CcyCdDisPlay = paramHandler.GetParamEnNmBySrcEntIdAndVal("106784", orderGrp.CcyCd);
                    orderModel.TrdrNm = orderGrp.TrdrNm;//交易确认方交易员
                    orderModel.TrdrNm = orderGrp.TrdrNm;//对手交易员
                    orderModel.EMPENM = orderGrp.EMPENM;//确认方交易员
                    orderModel.CstNm = orderGrp.CstNm;//对手方机构名称
                    orderModel.FneName = "示例金融机构";
                    orderModel.CpCtTpCd = orderGrp.CpCtTpCd;
                    orderModel.OrgInstRgonCd = orderGrp.OrgInstRgonCd;
                    // The display key is derived from the raw status, as in GetCapitalOrders.
                    orderModel.OrderKey = ConvertOrderKey(orderModel.FndsTxnOrdrStCd);//订单对应key直观


                    orderList.Add(orderModel);
                }

                // Rows are ordered only by status code text. Rows that share a status keep the
                // service's order, because OrderBy is stable.
                orderList = orderList.OrderBy(o => o.FndsTxnOrdrStCd).ToList();//排序
            }

            return orderList;
        }

        /// <summary>
        /// Builds the variety list for the picker from code table 121535, removes duplicate names,
        /// and assigns sort keys so that related names group together.
        /// </summary>
        public List<Param> GetFnMkTnVrtyList(string fndsTxnDnMtdCd)
        {
            List<Param> paramList = new List<Param>();
            // Names containing "_mini" and names starting with "DR" are removed before anything
            // else.
            var ts = ParamHandler.Instance.GetParamBySrcEntId("121535").Where(o => (!(o.ParmNm.Contains("_mini"))) && (!(o.ParmNm.StartsWith("DR"))));//外汇币对过滤、去掉定向

            var Params = ts.ToList();

            if (Params != null && Params.Count > 0)
            {
                paramList = new List<Param>();//要返回的列表
                foreach (var item in Params)
                {
                    // Duplicates are matched by name. The first occurrence keeps its ParVal and
                    // any later entry with the same name is dropped.
                    bool repeat = false;//是否重复
                    if (paramList.Count > 0)
                    {
                        foreach (var seItem in paramList)
                        {
                            if (seItem.ParmNm == item.ParmNm)
                            {
                                repeat = true;
                                break;
                            }
                        }
                        if (!repeat)
                        {
                            Param param = new Param();
                            param.ParmNm = item.ParmNm;
                            // ParmEngNm carries a sort key from ConvertParmENm, not an English
                            // name.
                            param.ParmEngNm = ConvertParmENm(param.ParmNm);//根本没有用上，只是用于排序
                            param.ParVal = item.ParVal;
                            // SeqNo is the group key from ConvertParmNm, for example "IBO1M" gets
                            // "03".
                            param.SeqNo = ConvertParmNm(param.ParmNm);
                            paramList.Add(param);
                        }

                    }
                    else
                    {
                        Param param = new Param();
                        param.ParmNm = item.ParmNm;
                        param.ParmEngNm = ConvertParmENm(param.ParmNm);
                        param.ParVal = item.ParVal;
                        param.SeqNo = ConvertParmNm(param.ParmNm);
                        paramList.Add(param);
                    }

                }
            }

            // Sort order is the group key, then the ParmEngNm key, then the name. For example
            // "R1Y" (01/03) sorts after "R1M" (01/02), and both sort before "IBO1M" (03/02).
            return paramList.OrderBy(o => o.SeqNo).ThenBy(o => o.ParmEngNm).ThenBy(o => o.ParmNm).ToList();
        }

        /// <summary>
        /// Sends new or changed orders in one request and returns one result per returned order
        /// group, or null when the response has none.
        /// </summary>
        public List<AddOrUpdateResult> AddOrUpdateOffersOrders(AddOrUpdateConditions addOrUpdateConditions)
        {
            // The caller's object is changed here: EnqySrcCd is forced to "0" before it is copied
            // into the request.
            addOrUpdateConditions.EnqySrcCd = "0";
            List<AddOrUpdateResult> result = null;
            // This request is not built from baseModel, so the customer and user fields come only
            // from the caller's conditions.
            var request = new RequestA0541H237()
            {
                MnpltInd = addOrUpdateConditions.MnpltInd,
                EnqySrcCd = addOrUpdateConditions.EnqySrcCd,
                FndsTxnOfrRcrdID = addOrUpdateConditions.FndsTxnOfrRcrdID,
                CstID = addOrUpdateConditions.CstID,
                CstNm = addOrUpdateConditions.CstNm,
                EMPEIDLANDNM = addOrUpdateConditions.EMPEIDLANDNM,
                EMPENM = addOrUpdateConditions.EMPENM,
                TrdrID = addOrUpdateConditions.TrdrID,
                TrdrNm = addOrUpdateConditions.TrdrNm,
                OrdrGRP = addOrUpdateConditions.OrdrGrp.Map<OrderListModel, Allemex.Communication.VO.P8.A0541H237.RequestOrdrGrp>()
            };

            // Each order's direction is mirrored back to the service's form, for example a screen
            // "04" is sent as "03". The clearing-speed code is forced to "01".
            foreach (var item in request.OrdrGRP)
            {
                item.FnMkTnDrcCd = ConvertFnMkTnDrc(item.FnMkTnDrcCd);
                item.ClSpCd = "01";//先写死一个交易专用清算方式
            }
            var response = iCatpitalOfferEdit.AddOrEditOffersOrders(request);

            if (response != null && response.OrdrGrp != null && response.OrdrGrp.Count > 0)
            {
                result = new List<AddOrUpdateResult>();

                foreach (var item in response.OrdrGrp)
                {
                    AddOrUpdateResult addOrUpdateResult = new AddOrUpdateResult();
                    // RECORDSEQNO, the success indicator and the message are copied, so the caller
                    // can match each outcome to the order that was sent.
                    addOrUpdateResult.RECORDSEQNO = item.RECORDSEQNO;
                    addOrUpdateResult.FndsTxnOrdrRcrdID = item.FndsTxnOrdrRcrdID;
                    addOrUpdateResult.MnpltScsInd = item.MnpltScsInd;
                    addOrUpdateResult.MsgRpInfDsc = item.MsgRpInfDsc;
                    addOrUpdateResult.OvrlsttnTrckNo = item.OvrlsttnTrckNo;
                    result.Add(addOrUpdateResult);
                }
            }

            return result;
        }

        /// <summary>
        /// Recalls the given orders. It returns true when the call returns without throwing; the
        /// response itself is not inspected.
        /// </summary>
        public bool RecallOffersOrders(RecallConditions recallConditions)
        {
            bool result = false;
            try
            {
                var request = new RequestA0541H238();
                request = baseModel.Map<BaseModel, RequestA0541H238>();
                request.OrdrGRP = recallConditions.OrdrGrp.Map<OrderListModel, Allemex.Communication.VO.P8.A0541H238.RequestOrdrGrp>();
                iCapitalOffer.RecallOffersOrders(request);
                result = true;
            }
            catch (Exception ex)
            {
                // On failure the exception is handed to ExManager with a message window and false
                // is returned.
                Allemex.Core.Ex.ExManager.ProcessException(ex, "交易订单撤销失败!", new Frame.CommonControl.ExceptonMessageWindow());
            }

            return result;
        }

        /// <summary>
        /// Loads one page of traders for the current company into Param rows. On failure the error
        /// is logged and the rows built so far are returned.
        /// </summary>
        public List<Param> GetTraders(int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
        {
            List<Param> paramList = new List<Param>();
            try
            {
                var request = new RequestA0541ET13();
                // The company id is read directly from the environment rather than from baseModel.
                request.CstId = this.envInstance.CurCompany.CompanyId;
                var response = this.iTransactionQuery.GetTraders(request, CurrentPageSize, perPageSize, ref pageParam);
                if (response != null && response.TraderGrp != null && response.TraderGrp.Count > 0)
                {
                    // SeqNo is a 1-based counter that restarts on every call, so with paging it
                    // numbers rows within a page only.
                    int i = 0;
                    foreach (var item in response.TraderGrp)
                    {
                        i++;
                        var paramModel = new Param();
                        // The Param fields are reused: the name slot holds the operator name, the
                        // English-name slot holds the full name, and the value slot holds the
                        // login id.
                        paramModel.ParmNm = item.EntpOprNm;//交易员编号
                        paramModel.ParmEngNm = item.UsrNmCpaFullnm;//交易员姓名
                        paramModel.ParVal = item.EmpeIdLandNm;//交易员警号
                        paramModel.SeqNo = i.ToString();//序号
                        paramList.Add(paramModel);
                    }
                }
            }
            catch (Exception ex)
            {
                Allemex.Core.Logger.LogHelper.Error(ex);
            }
            return paramList;
        }

        /// <summary>
        /// Loads one page of counterparties as name and id pairs. Errors are both logged and shown
        /// through ExManager, and the list is returned as built so far.
        /// </summary>
        public List<FnMkTnOpntInfo> GetCustProducts(int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
        {
            List<FnMkTnOpntInfo> paramList = new List<FnMkTnOpntInfo>();
            try
            {
                var request = new RequestA0541H214();
                request = baseModel.Map<BaseModel, RequestA0541H214>();
                // An empty name is sent as the name filter.
                request.FnMkTnOpntNm = string.Empty;

                var response = iCatpitalOfferEdit.GetCustProducts(request, CurrentPageSize, perPageSize, ref pageParam);

                if (response != null && response.OpntQotGRP != null && response.OpntQotGRP.Count > 0)
                {
                    foreach (var item in response.OpntQotGRP)
                    {
                        var paramModel = new FnMkTnOpntInfo();
                        paramModel.FnMkTnOpntNm = item.FnMkTnOpntNm;//金融市场交易机构名称
                        paramModel.FnMkTnOpntID = item.FnMkTnOpntID;//金融市场交市代号
                        paramList.Add(paramModel);
                    }
                }
            }
            catch (Exception ex)
            {
                Allemex.Core.Logger.LogHelper.Error(ex);
                Allemex.Core.Ex.ExManager.ProcessException(ex, "客户产品列表获取失败!", new Frame.CommonControl.ExceptonMessageWindow());
            }
            return paramList;
        }

        /// <summary>
        /// Returns the current customer's lending and buyback quota. The model is returned empty
        /// when the response is null or the call throws; the error is logged.
        /// </summary>
        public CustomerQuotaModel GetCustomerQuota()
        {
            CustomerQuotaModel customerQuotaModel = new CustomerQuotaModel();
            try
            {
                var request = new RequestA0541H242();
                request = baseModel.Map<BaseModel, RequestA0541H242>();
                var response = iCapitalOffer.GetCustomerQuota(request);

                if (response != null)
                {
                    customerQuotaModel.CstID = response.CstID;
                    customerQuotaModel.CstNm = response.CstNm;
                    customerQuotaModel.LndNetQot = response.LndNetQot;
                    customerQuotaModel.BybkNetQot = response.BybkNetQot;
                }
            }
            catch (Exception ex)
            {
                Allemex.Core.Logger.LogHelper.Error(ex);
            }
            return customerQuotaModel;
        }

        /// <summary>
        /// Copies the current company id and name and the current user's login id and operator name
        /// into the request template. Run only once, from the constructor.
        /// </summary>
        private void SetBaseModel()
        {
            baseModel = new BaseModel();
            baseModel.CstID = envInstance.CurCompany.CompanyId;
            baseModel.CstNm = envInstance.CurCompany.CompanyNm;
            baseModel.EMPEIDLANDNM = envInstance.CurUser.EmpeIdLandNm;
            baseModel.EMPENM = envInstance.CurUser.EntpOprNm;
        }

        /// <summary>
        /// Reads the business date from A0541PD01. Any exception, including one from a null
        /// response or an unparsable date, goes to ExManager and gives null.
        /// </summary>
        public DateTime? GetCurBusinessDate()
        {
            DateTime? curBusinessDate = null;
            try
            {
                var request = new RequestA0541PD01() { MULTITENANCYID = "" };
                var response = CommonService.Request<ResponseA0541PD01>(request, "A0541PD01");
                curBusinessDate = response.BUSNDATE.ParseDateTime();
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex, "A0541PD01");
            }
            return curBusinessDate;
        }
        /// <summary>
        /// Uses the same service as GetCurBusinessDate but reads the local transaction time field
        /// instead.
        /// </summary>
        public DateTime? GetCurBusinessTime()
        {
            DateTime? curBusinessTime = null;
            try
            {
                var request = new RequestA0541PD01() { MULTITENANCYID = "" };
                var response = CommonService.Request<ResponseA0541PD01>(request, "A0541PD01");
                curBusinessTime = response.LclTxnTm.ParseDateTime();
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex, "A0541PD01");
            }
            return curBusinessTime;
        }

        /// <summary>
        /// A second business-date service, used by GetCapitalOrders when the first returns null.
        /// Failures give null in the same way.
        /// </summary>
        public DateTime? GetCurBusinessNDate()
        {
            DateTime? curBusinessDate = null;
            try
            {
                var request = new RequestA0551PD01() { MULTITENANCYID = "" };
                var response = CommonService.Request<ResponseA0551PD01>(request, "P1551PD01");
                curBusinessDate = response.BUSNDATE.ParseDateTime();
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex, "A0551PD01");
            }
            return curBusinessDate;
        }

        /// <summary>
        /// 转换金融市场交易方向代码，发起报价方向与老产品配置相反，直接调用进行转换
        /// </summary>
        /// <param name="fnMkTnDrc"></param>
        /// <returns></returns>
        private string ConvertFnMkTnDrc(string fnMkTnDrc)
        {
            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(fnMkTnDrc))
            {
                // A null, empty or whitespace code is returned unchanged.
                return fnMkTnDrc;
            }

            switch (fnMkTnDrc)
            {
                case "03":
                    result = "04";
                    break;
                case "04":
                    result = "03";
                    break;
                case "07":
                    result = "08";
                    break;
                case "08":
                    result = "07";
                    break;
                default:
                    result = fnMkTnDrc;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gives a variety name its group key. The checks run in order, so "R..." gets "01",
        /// "OR..." gets "04" because it does not start with "R", and anything unmatched gets "06".
        /// A blank name gives "".
        /// </summary>
        private string ConvertParmNm(string parmNm)
        {

            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(parmNm))
            {
                return "";
            }

            if (parmNm.StartsWith("R"))
            {
                result = "01";
            }
            else if (parmNm.StartsWith("DR"))
            {
                result = "02";
            }
            else if (parmNm.StartsWith("IBO"))
            {
                result = "03";
            }
            else if (parmNm.StartsWith("OR"))
            {
                result = "04";
            }
            else if (parmNm.EndsWith("mini"))
            {
                result = "05";
            }
            else
            {
                result = "06";
            }
            return result;
        }

        /// <summary>
        /// Gives a secondary sort key: a name containing "Y" gets "03", otherwise one containing
        /// "M" gets "02", otherwise "01". For example "R007" gets "01".
        /// </summary>
        private string ConvertParmENm(string parmNm)
        {
            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(parmNm))
            {
                return "";
            }

            if (parmNm.Contains("Y"))
            {
                result = "03";
            }
            else if (parmNm.Contains("M"))
            {
                result = "02";
            }
            else
            { result = "01"; }

            return result;
        }

        /// <summary>
        /// 交易系统截止时间格式化
        /// </summary>
        /// <param name="cutOffTime"></param>
        /// <returns></returns>
        private string FormatDateTime(string cutOffTime)
        {
            if (!string.IsNullOrWhiteSpace(cutOffTime))
            {
                if (cutOffTime.Length >= 4)
                {
                    cutOffTime = cutOffTime.Substring(0, 4);
                    cutOffTime = cutOffTime.Insert(2, ":");
                }
            }
            return cutOffTime;
        }

        /// <summary>
        /// 根据业务报价类型获取不同的报价集合
        /// </summary>
        /// <param name="vo"></param>
        /// <param name="oldOffer"></param>
        /// <param name="fnMkTnDrcCd"></param>
        /// <returns></returns>
        public List<OfferQuotationModel> GetOfferQuotation(EdaOffer vo, List<OfferQuotationModel> oldOffer, string fnMkTnDrcCd)
        {
            List<ZyShGinGrp> offerList = new List<ZyShGinGrp>();

            // For a code other than 03, 04, 07 or 08 no case matches, offerList stays the empty
            // list, and the method returns an empty list.
            switch (fnMkTnDrcCd)
            {
                case "03"://转移存放-双向
                    offerList = vo.zyshgOutGroup;
                    break;
                case "04":
                    offerList = vo.zyshgInGroup;
                    break;
                case "07"://转移存放-定向
                    offerList = vo.zjcjOutGroup;
                    break;
                case "08":
                    offerList = vo.zjcjInGroup;
                    break;
            }
            List<OfferQuotationModel> ofList = new List<OfferQuotationModel>();
            foreach (var item in offerList)
            {
                // Entries whose publication status is anything but "1" are skipped.
                if (item.fndsTxnOfrAncSt != "1")
                {
                    continue;
                }
                ofList.Add(ConverOfferQuotationModel(item, fnMkTnDrcCd));
            }
            return ofList;
        }

        /// <summary>
        /// 转换报价模型
        /// </summary>
        /// <param name="item"></param>
        /// <param name="fnMkTnDrcCd"></param>
        /// <returns></returns>
        private OfferQuotationModel ConverOfferQuotationModel(ZyShGinGrp item, string fnMkTnDrcCd)
        {
            const int zsBase = 100;//折算系数基准

            OfferQuotationModel offerModel = new OfferQuotationModel();

            offerModel.FndsTxnOfrDtlID = item.fndsTxnOfrDtlID;//资金交易报价明细ID
            offerModel.FnMkTnVrtyCd = item.fnMkTnVrtyCd;//金融市场交易品种代码
            offerModel.FnMkTnVrtyCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("121535", item.fnMkTnVrtyCd);//金融市场交易品种
            offerModel.ActPrchDys = item.actPrchDys;//实际购买天数
            offerModel.ValDt = item.valDtStr.ParseExactValueToStr("yyyyMMddHHmmss", "yyyyMMdd");//起息日
            offerModel.ValDtDisplay = item.valDtStr.ParseExactValueToStr("yyyyMMddHHmmss", "yyyy/MM/dd");//起息日
            offerModel.ExDat = item.exDatStr.ParseExactValueToStr("yyyyMMddHHmmss", "yyyyMMdd");//到期日
            offerModel.ExDatDisplay = item.exDatStr.ParseExactValueToStr("yyyyMMddHHmmss", "yyyy/MM/dd");//到期日

            offerModel.FndsTxnOfrModCd = item.fndsTxnOfrModCd;//资金交易报价模式代码
            offerModel.FndsTxnOfrPrcDsc = item.fndsTxnOfrPrcDsc;//资金交易报价价格描述
            if (offerModel.FndsTxnOfrModCd == "0")
            {
                offerModel.FndsTxnOfrPrcDscDisplay = string.Format("{0:N2}", item.fndsTxnOfrPrcDsc.ToNullableDecimal() * zsBase);//万元报价需乘以折算系数展示
            }
            else
            {
                offerModel.FndsTxnOfrPrcDscDisplay = item.fndsTxnOfrPrcDsc;//非万元报价展示原始值
            }
            offerModel.CcyCd = item.ccyCd;//货币代码
            offerModel.FndsTxnOfrAncStCd = item.fndsTxnOfrAncSt;//资金交易报价公布状态
            // The direction passed in is stored as is, without mirroring.
            offerModel.FnMkTnDrcCd = fnMkTnDrcCd;//金融市场交易方向代码
            offerModel.FnMkTnDrcCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("112938", offerModel.FnMkTnDrcCd);
            offerModel.ClSpCd = "01";//清算速度代码
            offerModel.ClSpCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("106796", offerModel.ClSpCd);
            return offerModel;
        }

        /// <summary>
        /// 根据框架返回的订单list与前一查询出来的 订单list更新生成新list
        /// </summary>
        /// <param name="ordrGrp"></param>
        /// <param name="oldList"></param>
        /// <returns></returns>
        public List<OrderListModel> GetOrderList(List<OrdrGroup> ordrGrp, List<OrderListModel> oldList)
        {
            const int zsBase = 100;//折算系数基准

            foreach (var item in oldList)
            {
                // Every incoming group is checked against every row. If several groups share a
                // record id, they are applied in order and the last one's values win.
                foreach (var orderGrp in ordrGrp)
                {
                    if (item.FndsTxnOrdrRcrdID == orderGrp.fndsTxnOrdrRcrdID)
                    {
                        // The old status is tested here, before the merge below overwrites it.
                        // Change flags must be computed before merging, because after the merge
                        // the values would compare equal.
                        if (item.FndsTxnOrdrStCd == "03"
                            || item.FndsTxnOrdrStCd == "05"
                            || item.FndsTxnOrdrStCd == "06")
                        {
                            // A blank incoming value counts as unchanged, so the flag is "00".
                            if (!string.IsNullOrWhiteSpace(orderGrp.fnMkTnVrtyCd)
                                && orderGrp.fnMkTnVrtyCd != item.FnMkTnVrtyCd)
                            {
                                item.FnMkTnVrtyCdStatus = "01";//有变化
                            }
                            else
                            {
                                item.FnMkTnVrtyCdStatus = "00";//无变化
                            }
                            if (!string.IsNullOrWhiteSpace(orderGrp.actPrchDys)
                                 && orderGrp.actPrchDys != item.ActPrchDys)
                            {
                                item.ActPrchDysStatus = "01";
                            }
                            else
                            {
                                item.ActPrchDysStatus = "00";
                            }
                            if (!string.IsNullOrWhiteSpace(orderGrp.fndsTxnCfmPrcDsc)
                                && orderGrp.fndsTxnCfmPrcDsc != item.FndsTxnCfmPrcDsc)
                            {
                                item.FndsTxnCfmPrcDscStatus = "01";
                            }
                            else
                            {
                                item.FndsTxnCfmPrcDscStatus = "00";
                            }
                            if (!string.IsNullOrWhiteSpace(orderGrp.fndsTxnCfmAmt)
                                 && orderGrp.fndsTxnCfmAmt != item.FndsTxnCfmAmt)
                            {
                                item.FndsTxnCfmAmtStatus = "01";
                            }
                            else
                            {
                                item.FndsTxnCfmAmtStatus = "00";
                            }
                            // The incoming date is normalized to yyyyMMdd before it is compared
                            // with the stored yyyyMMdd value.
                            string valDt = orderGrp.valDtStr.ParseExactValueToStr("yyyyMMddHHmmss", "yyyyMMdd");
                            if (!string.IsNullOrWhiteSpace(valDt)
                            && valDt != item.ValDt)
                            {
                                item.ValDtStatus = "01";
                            }
                            else
                            {
                                item.ValDtStatus = "00";
                            }
                            string exDat = orderGrp.exDatStr.ParseExactValueToStr("yyyyMMddHHmmss", "yyyyMMdd");
                            if (!string.IsNullOrWhiteSpace(exDat)
                            && exDat != item.ExDat)
                            {
                                item.ExDatStatus = "01";
                            }
                            else
                            {
                                item.ExDatStatus = "00";
                            }
                        }
                        else
                        {
                            // Rows outside statuses 03, 05 and 06 have every change flag cleared.
                            item.FnMkTnVrtyCdStatus = "00";
                            item.ActPrchDysStatus = "00";
                            item.FndsTxnCfmPrcDscStatus = "00";
                            item.FndsTxnCfmAmtStatus = "00";
                            item.ValDtStatus = "00";
                            item.ExDatStatus = "00";
                        }

                        // Merge rule: a non-blank incoming value replaces the stored value, and a
                        // blank one keeps it.
                        item.OvrlsttnTrckNo = string.IsNullOrWhiteSpace(orderGrp.ovrlsttnTrckNo) ? item.OvrlsttnTrckNo : orderGrp.ovrlsttnTrckNo;//跨系统轨迹编号
                        item.FndsTxnOrdrStCd = string.IsNullOrWhiteSpace(orderGrp.fndsTxnOrdrStCd) ? item.FndsTxnOrdrStCd : orderGrp.fndsTxnOrdrStCd;//交易订单状态
                        item.FndsTxnOrdrStCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("156864", item.FndsTxnOrdrStCd);   ;
                        item.FnMkTnVrtyCd = string.IsNullOrWhiteSpace(orderGrp.fnMkTnVrtyCd) ? item.FnMkTnVrtyCd : orderGrp.fnMkTnVrtyCd;//金融市场交易品种代码
                        item.FnMkTnVrtyCdDisplay = paramHandler.GetParamNmBySrcEntIdAndVal("121535", item.FnMkTnVrtyCd);   ;
                        item.ActPrchDys = string.IsNullOrWhiteSpace(orderGrp.actPrchDys) ? item.ActPrchDys : orderGrp.actPrchDys;//实际购买天数
                        // The initiator amount has no incoming value; only its display is
                        // reformatted from the stored amount.
                        item.FndsTxnDcAmtDisplay = string.Format("{0:N2}", item.FndsTxnDcAmt.ToNullableDecimal());

                        // The mode code is merged first, so the scaling decision just below uses
                        // the new mode.
                        item.FndsTxnCfmOfrModCd = string.IsNullOrWhiteSpace(orderGrp.fndsTxnCfmOfrModCd) ? item.FndsTxnCfmOfrModCd : orderGrp.fndsTxnCfmOfrModCd;//交易确认方报价模式代码
                        if (item.FndsTxnCfmOfrModCd == "0")
                        {
                            // The price display is refreshed only when a new price arrived. For
                            // example, with mode "0" an incoming "3.1" is shown as "310.00".
                            if (!string.IsNullOrWhiteSpace(orderGrp.fndsTxnCfmPrcDsc))
                            {
                                item.FndsTxnCfmPrcDscDisplay = string.Format("{0:N2}", orderGrp.fndsTxnCfmPrcDsc.ToNullableDecimal() * zsBase);//交易确认方价格展示需乘以折算系数展示
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(orderGrp.fndsTxnCfmPrcDsc))
                            {
                                item.FndsTxnCfmPrcDscDisplay = orderGrp.fndsTxnCfmPrcDsc;//交易确认方非万元报价展示原始值
                            }
                        }
                        // The raw price is merged after its display, because the display was built
                        // from the incoming value directly.
                        item.FndsTxnCfmPrcDsc = string.IsNullOrWhiteSpace(orderGrp.fndsTxnCfmPrcDsc) ? item.FndsTxnCfmPrcDsc : orderGrp.fndsTxnCfmPrcDsc;//交易确认方价格描述
                        item.FndsTxnCfmAmt = string.IsNullOrWhiteSpace(orderGrp.fndsTxnCfmAmt) ? item.FndsTxnCfmAmt : orderGrp.fndsTxnCfmAmt;//交易确认方成交量
                        item.FndsTxnCfmAmtDisplay = string.Format("{0:N2}", item.FndsTxnCfmAmt.ToNullableDecimal());//交易确认方成交量
                        // A blank incoming date keeps both the stored value and its display.
                        // Otherwise both are rebuilt from the same timestamp.
                        item.ValDt = string.IsNullOrWhiteSpace(orderGrp.valDtStr) ? item.ValDt : orderGrp.valDtStr.ParseExactValueToStr("yyyyMMddHHmmss", "yyyyMMdd");//起息日
                        item.ValDtDisplay = string.IsNullOrWhiteSpace(orderGrp.valDtStr) ? item.ValDtDisplay : orderGrp.valDtStr.ParseExactValueToStr("yyyyMMddHHmmss", "yyyy/MM/dd");//起息日
                        item.ExDat = string.IsNullOrWhiteSpace(orderGrp.exDatStr) ? item.ExDat : orderGrp.exDatStr.ParseExactValueToStr("yyyyMMddHHmmss", "yyyyMMdd");//到期日
                        item.ExDatDisplay = string.IsNullOrWhiteSpace(orderGrp.exDatStr) ? item.ExDatDisplay : orderGrp.exDatStr.ParseExactValueToStr("yyyyMMddHHmmss", "yyyy/MM/dd");//到期日
                        // The display key follows the merged status, for example a status that
                        // became "05" gives key "04".
                        item.OrderKey = ConvertOrderKey(item.FndsTxnOrdrStCd);//订单对应key直观
                        if (item.FndsTxnOrdrStCd == "03"
                            || item.FndsTxnOrdrStCd == "04"
                            || item.FndsTxnOrdrStCd == "05"
                            || item.FndsTxnOrdrStCd == "06")
                        {
                            item.CheckedStatus = false; //仅交易确认和指令发送状态，checkbox可用
                            item.IsEnableEdit = false;//仅交易确认和指令发送状态，支持改单
                        }
                    }
                }
            }
            // Rows are sorted by status, then by cut-off time ascending, whereas GetCapitalOrders
            // sorts cut-off time descending, so row order can change after an update.
            oldList = oldList.OrderBy(o => o.FndsTxnOrdrStCd).ThenBy(o => o.EntrstCtOfTm).ToList();//排序
            return oldList;
        }
    }
}
