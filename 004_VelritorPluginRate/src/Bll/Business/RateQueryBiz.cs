/*
 * Turns paged results from four rate back-end services into display models for screens covering
 * typical and interbank foreign-exchange and rate business. Each public method hands its request,
 * page number, page size and the ref paging object straight to one service. It then copies every
 * returned record into a fresh model, adding display names looked up through ParamHandler under
 * fixed keys, rewriting yyyyMMdd dates and formatting amounts to two decimals. Methods fed by
 * interbank responses read only the first group in the response. Every list method returns an
 * empty list rather than null when the service yields nothing, and the class keeps no state beyond
 * the services made in its constructor.
 */
using Velritor.Plugin.Rate.Bll.Service;
using Allemex.Common.StaticData;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541K149;
using Allemex.Communication.VO.P8.A0541K638;
using Allemex.Communication.VO.P8.A0541K640;
using Allemex.Communication.VO.P8.A0541K646;
using Allemex.Communication.VO.P8.A0212D009;
using Allemex.Communication.VO.P8.A0551R402;
using Allemex.Communication.VO.P8.A0551R403;
using Allemex.Core.Extension;
using System;
using System.Collections.Generic;
using System.Linq;
using Velritor.Plugin.Rate.Model;

namespace Velritor.Plugin.Rate.Bll.Business
{
    public class RateQueryBiz
    {
        /// <summary>
        /// Each of the four service fields is set once in the constructor and only read afterwards;
        /// the query methods call them without null checks.
        /// </summary>
        IRateTrackingBllService iRateTrackingBllService;
        IRateAgentBllService iRateAgentBllService;
        IAccountInquireBllService iAccountInquireBllService;
        IRateHedgingQueryInterbankBllService iRateHedgingQueryInterbankBllService;

        /// <summary>
        /// Builds concrete service objects directly, so every RateQueryBiz owns its own set and
        /// there is no way to pass in substitutes from outside.
        /// </summary>
        public RateQueryBiz()
        {
            iRateTrackingBllService = new RateTrackingBllService();
            iRateAgentBllService = new RateAgentBllService();
            iAccountInquireBllService = new AccountInquireBllService();
            iRateHedgingQueryInterbankBllService = new RateHedgingQueryInterbankBllService();
        }

        /// <summary>
        /// 典型-外汇及利率业务待办事项查询
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns></returns>
        public List<RateQueryModel> GetRateToDoItemsInfo(RequestA0551R402 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // Created before the service call so the caller gets an empty list, not null, when the
            // service returns null or no rows.
            List<RateQueryModel> rateQueryModelLst = new List<RateQueryModel>();

            // pageParam is passed by ref so the service can set or replace the paging details that
            // the caller reads once this method returns; this method itself never touches it.
            List<RateEntrustVO> rateEntrustLst = iRateAgentBllService.RetriveRateEntursts(request, pageJump, recPerPage, ref pageParam);
            if (rateEntrustLst != null && rateEntrustLst.Count > 0)
            {
                foreach (RateEntrustVO item in rateEntrustLst)
                {
                    var model = new RateQueryModel();

                    model.FnMktInsnID = item.FnMktInsnID;
                    model.DrvtBsnTpCd = item.DrvtBsnTpCd;
                    // Each code is copied raw next to a display name looked up under a fixed key;
                    // the same key is used for a given code in every method here, so a business
                    // type reads alike on each screen.
                    model.DrvtBsnTpDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("134162", item.DrvtBsnTpCd);
                    model.FnMktAprvStCd = item.FnMktAprvStCd;
                    model.FnMktAprvStDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106592", item.FnMktAprvStCd);
                    model.FnMkTnTpCd = item.FnMkTnTpCd;
                    model.FnMkTnTpDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106764", item.FnMkTnTpCd);
                    // To-do rows rewrite yyyyMMdd dates with dashes (yyyy-MM-dd), while the
                    // follow-up, account and bond methods below use slashes (yyyy/MM/dd).
                    model.IttDt = DateTimeExtension.ParseExactValueToStr(item.IttDt, "yyyyMMdd", "yyyy-MM-dd");
                    model.ValDt = DateTimeExtension.ParseExactValueToStr(item.ValDt, "yyyyMMdd", "yyyy-MM-dd");
                    model.CptlTxnExDat = DateTimeExtension.ParseExactValueToStr(item.CptlTxnExDat, "yyyyMMdd", "yyyy-MM-dd");
                    model.NmlPnpCcyCd = item.NmlPnpCcyCd;
                    model.NmlPnpCcyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", item.NmlPnpCcyCd);
                    // Amounts go through the shared money formatter with two decimal places and an
                    // empty third argument, as in every other method here.
                    model.BOPNmlPnAmt = MoneyFormatting.FormatMoney(item.BOPNmlPnAmt, 2, "");
                    model.EmpID = item.EmpID;
                    // In this source the responsible person's name is read from EMPENM, whereas
                    // the interbank overload reads RspbPsnNm.
                    model.RspbPsnNm = item.EMPENM;
                    rateQueryModelLst.Add(model);
                }
            }

            return rateQueryModelLst;
        }

        /// <summary>
        /// 同业-外汇及利率业务待办事项查询
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns></returns>
        public List<RateQueryModel> GetRateToDoItemsInfo(RequestA0541K638 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            List<RateQueryModel> rateQueryModelLst = new List<RateQueryModel>();

            // Interbank overload, chosen by the request type: it fills the same model as the
            // typical one, but its rows sit inside a list of groups in the response.
            ResponseA0541K638 responseEntity = iRateAgentBllService.GetSameBusinessInfo(request, pageJump, recPerPage, ref pageParam);
            if (responseEntity != null && responseEntity.ItmEnqrListVO != null && responseEntity.ItmEnqrListVO.Count > 0)
            {
                // Only the first group is read; records held in any later group are not returned
                // to the caller.
                ItmEnqrListVO vo = responseEntity.ItmEnqrListVO.FirstOrDefault();
                if (vo != null && vo.EntrstAprvInfPo != null && vo.EntrstAprvInfPo.Count > 0)
                {
                    foreach (EntrstAprvInfPo item in vo.EntrstAprvInfPo)
                    {
                        var model = new RateQueryModel();

                        // The model ID comes from BrEntrstAprvFormID here, in the same field that
                        // the typical overload fills from FnMktInsnID.
                        model.FnMktInsnID = item.BrEntrstAprvFormID;
                        model.DrvtBsnTpCd = item.DrvtBsnTpCd;
                        model.DrvtBsnTpDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("134162", item.DrvtBsnTpCd);
                        model.FnMktAprvStCd = item.FnMktAprvStCd;
                        model.FnMktAprvStDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106592", item.FnMktAprvStCd);
                        model.FnMkTnTpCd = item.FnMkTnTpCd;
                        model.FnMkTnTpDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106764", item.FnMkTnTpCd);
                        model.ValDt = DateTimeExtension.ParseExactValueToStr(item.ValDt, "yyyyMMdd", "yyyy-MM-dd");
                        model.CptlTxnExDat = DateTimeExtension.ParseExactValueToStr(item.CptlTxnExDat, "yyyyMMdd", "yyyy-MM-dd");
                        model.NmlPnpCcyCd = item.NmlPnpCcyCd;
                        model.NmlPnpCcyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", item.NmlPnpCcyCd);
                        model.BOPNmlPnAmt = MoneyFormatting.FormatMoney(item.BOPNmlPnAmt, 2, "");
                        model.IttDt = DateTimeExtension.ParseExactValueToStr(item.IttDt, "yyyyMMdd", "yyyy-MM-dd");
                        model.EmpID = item.EmpID;
                        model.RspbPsnNm = item.RspbPsnNm;
                        rateQueryModelLst.Add(model);
                    }
                }
            }

            return rateQueryModelLst;
        }

        /// <summary>
        /// 典型-外汇及利率业务跟踪事项查询
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns></returns>
        public List<RateQueryModel> GetRateFollowUpItemsEnInfo(RequestA0551R403 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            List<RateQueryModel> rateQueryModelLst = new List<RateQueryModel>();

            // Typical follow-up query: the same model type as the to-do queries, but with the
            // tracking service as its source.
            List<RateTrackingEntrustVO> rateEntrustTrackingLst = iRateTrackingBllService.RetriveRateTrackingEntursts(request, pageJump, recPerPage, ref pageParam);
            if (rateEntrustTrackingLst != null && rateEntrustTrackingLst.Count > 0)
            {
                foreach (RateTrackingEntrustVO item in rateEntrustTrackingLst)
                {
                    var model = new RateQueryModel();

                    model.FnMktInsnID = item.FnMktInsnID;
                    model.DrvtBsnTpCd = item.DrvtBsnTpCd;
                    model.DrvtBsnTpDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("134162", item.DrvtBsnTpCd);
                    // Follow-up rows carry a client entrust status and its display name in place
                    // of the approval status that to-do rows carry.
                    model.FnMktClntECEntrstStCd = item.FnMktClntECEntrstStCd;
                    model.FnMktClntECEntrstStDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156408", item.FnMktClntECEntrstStCd);
                    model.FnMkTnTpCd = item.FnMkTnTpCd;
                    model.FnMkTnTpDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106764", item.FnMkTnTpCd);
                    model.TxnPpsCd = item.TxnPpsCd;
                    model.TxnPpsDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", item.TxnPpsCd);
                    // The next approver's name comes from AprvPsnNm in this source, while the
                    // interbank follow-up reads NextAprvPsnNm.
                    model.NextAprvPsnNm = item.AprvPsnNm;
                    // Follow-up dates use the slash format, unlike the dashed format in the to-do
                    // methods.
                    model.IttDt = DateTimeExtension.ParseExactValueToStr(item.IttDt, "yyyyMMdd", "yyyy/MM/dd");
                    model.ValDt = DateTimeExtension.ParseExactValueToStr(item.ValDt, "yyyyMMdd", "yyyy/MM/dd");
                    model.CptlTxnExDat = DateTimeExtension.ParseExactValueToStr(item.CptlTxnExDat, "yyyyMMdd", "yyyy/MM/dd");
                    model.NmlPnpCcyCd = item.NmlPnpCcyCd;
                    model.NmlPnpCcyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", item.NmlPnpCcyCd);
                    model.BOPNmlPnAmt = MoneyFormatting.FormatMoney(item.BOPNmlPnAmt, 2, "");
                    model.RspbPsnNm = item.EmpeNm;
                    model.EmpID = item.EmpID;
                    rateQueryModelLst.Add(model);
                }
            }

            return rateQueryModelLst;
        }

        /// <summary>
        /// 同业-外汇及利率业务跟踪事项查询
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns></returns>
        public List<RateQueryModel> GetRateFollowUpItemsInfo(RequestA0541K646 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            List<RateQueryModel> rateQueryModelLst = new List<RateQueryModel>();

            var result = iRateTrackingBllService.GetSameBusinessFollowUpInfo(request, pageJump, recPerPage, ref pageParam);
            if (result != null && result.TrackListVO != null && result.TrackListVO.Count > 0)
            {
                // As with the other interbank responses, only the first tracking group is turned
                // into rows.
                TrackListVO vo = result.TrackListVO.FirstOrDefault();
                if (vo != null && vo.TrackVO != null && vo.TrackVO.Count > 0)
                {
                    foreach (TrackVO item in vo.TrackVO)
                    {
                        var model = new RateQueryModel();
                        model.FnMktInsnID = item.BrEntrstAprvFormID;
                        model.DrvtBsnTpCd = item.DrvtBsnTpCd;
                        model.DrvtBsnTpDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("134162", item.DrvtBsnTpCd);
                        model.FnMktClntECEntrstStCd = item.FnMktClntECEntrstStCd;
                        model.FnMktClntECEntrstStDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156408", item.FnMktClntECEntrstStCd);
                        model.FnMkTnTpCd = item.FnMkTnTpCd;
                        model.FnMkTnTpDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106764", item.FnMkTnTpCd);
                        model.TxnPpsCd = item.TxnPpsCd;
                        model.TxnPpsDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", item.TxnPpsCd);
                        model.NextAprvPsnNm = item.NextAprvPsnNm;
                        model.IttDt = DateTimeExtension.ParseExactValueToStr(item.IttDt, "yyyyMMdd", "yyyy/MM/dd");
                        model.ValDt = DateTimeExtension.ParseExactValueToStr(item.ValDt, "yyyyMMdd", "yyyy/MM/dd");
                        // The capital exchange date is taken from ExpDlvDt in this source, not
                        // from a field named CptlTxnExDat.
                        model.CptlTxnExDat = DateTimeExtension.ParseExactValueToStr(item.ExpDlvDt, "yyyyMMdd", "yyyy/MM/dd");
                        model.NmlPnpCcyCd = item.NmlPnpCcyCd;
                        model.NmlPnpCcyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", item.NmlPnpCcyCd);
                        model.BOPNmlPnAmt = MoneyFormatting.FormatMoney(item.BOPNmlPnAmt, 2, "");
                        model.RspbPsnNm = item.RspbPsnNm;
                        // SuprAprvDt is copied exactly as received and is not run through the date
                        // rewriting that the other dates get.
                        model.SuprAprvDt = item.SuprAprvDt;
                        rateQueryModelLst.Add(model);
                    }
                }
            }

            return rateQueryModelLst;
        }

        /// <summary>
        /// 同业外汇及利率账户信息查询
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns></returns>
        public List<AccountInquireListModel> GetSameBusinessRateAccountInfo(RequestA0541K149 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            List<AccountInquireListModel> modelLst = new List<AccountInquireListModel>();

            // Account rows use their own model type, and several source fields are renamed on the
            // way in, as the lines below show.
            var result = iAccountInquireBllService.SeachSameBusAccountInfo(request, pageJump, recPerPage, ref pageParam);
            if (result != null && result.JyJlGRoup != null && result.JyJlGRoup.Count > 0)
            {
                // Only the first JyJlGRoup entry is read; its SavePo records become the rows.
                JyJlGRoup vo = result.JyJlGRoup.FirstOrDefault();
                if (vo != null && vo.SavePo != null && vo.SavePo.Count > 0)
                {
                    foreach (SavePo item in vo.SavePo)
                    {
                        var model = new AccountInquireListModel();

                        // The record ID fills FrCltFnMkTnARID, and the product code fills
                        // FnMktBsnCgyCd.
                        model.FrCltFnMkTnARID = item.TxnRcrdID;
                        model.SfRnFnMkTnARID = item.SfRnFnMkTnARID;
                        model.FnMktBsnCgyCd = item.FnMktASPDCd;
                        // The status is rewritten from the source's six-digit codes to two-digit
                        // codes by ConvertFnMktExstnStCd below; codes it does not list pass
                        // through unchanged.
                        model.FnMktDrtnStCd = this.ConvertFnMktExstnStCd(item.FnMktExstnStCd);
                        model.TxnDt = DateTimeExtension.ParseExactValueToStr(item.TxnDt, "yyyyMMdd", "yyyy/MM/dd");
                        model.ValDt = DateTimeExtension.ParseExactValueToStr(item.ValDt, "yyyyMMdd", "yyyy/MM/dd");
                        model.CptlTxnExDat = DateTimeExtension.ParseExactValueToStr(item.ExpDlvDt, "yyyyMMdd", "yyyy/MM/dd");
                        // Currency and amount are taken from the draw-side fields, and the amount
                        // is formatted to two decimals.
                        model.NmlPnpCcyCd = item.DrwSdIntCcyCd;
                        model.BOPNmlPnAmt = MoneyFormatting.FormatMoney(item.DrwSdBOPNmlPnAmt, 2, "");
                        // A null, empty or whitespace purpose code is replaced with "29"; any
                        // other value is kept as it is.
                        model.TxnPpsCd = string.IsNullOrWhiteSpace(item.TxnPpsCd) ? "29" : item.TxnPpsCd;
                        model.TxnTrmDys = item.TxnTrmDys;
                        // The trader name is cut to at most five characters: "ABCDEFG" becomes
                        // "ABCDE", a three-letter name stays whole, and a null or whitespace name
                        // becomes an empty string.
                        model.RspbPsnNm = string.IsNullOrWhiteSpace(item.OurPartyTrdrNm) ? "" : item.OurPartyTrdrNm.Length > 5 ? item.OurPartyTrdrNm.Substring(0, 5) : item.OurPartyTrdrNm;
                        // ShowTradeID repeats SfRnFnMkTnARID, so both fields hold the same value.
                        model.ShowTradeID = item.SfRnFnMkTnARID;
                        modelLst.Add(model);
                    }
                }
            }

            return modelLst;
        }

        /// <summary>
        /// 【机构现券-对冲交易查询】查询利率互换信息(债券)
        /// </summary>
        /// <param name="request">请求实体</param>
        /// <returns></returns>
        public List<RateHedgingQueryInterbankModel> SeachSameBusHedgingInterbankInfo(RequestA0541K640 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            List<RateHedgingQueryInterbankModel> modelLst = new List<RateHedgingQueryInterbankModel>();

            // Bond hedging query: the first BondGroup's BondHedgPo records become rows with their
            // codes, display names and rewritten dates.
            var result = iRateHedgingQueryInterbankBllService.SeachSameBusHedgingInterbankInfo(request, pageJump, recPerPage, ref pageParam);
            if (result != null && result.BondGroup != null && result.BondGroup.Count > 0)
            {
                BondGroup vo = result.BondGroup.FirstOrDefault();
                if (vo != null && vo.BondHedgPo != null && vo.BondHedgPo.Count > 0)
                {
                    foreach (BondHedgPo item in vo.BondHedgPo)
                    {
                        var model = new RateHedgingQueryInterbankModel();

                        model.RcrdID = item.RcrdID;
                        model.BondCd = item.BondCd;
                        model.FnMkImtShrtNm = item.FnMkImtShrtNm;
                        model.MktCd = item.MktCd;
                        model.BondCcyCd = item.BondCcyCd;
                        model.BondCcyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", item.BondCcyCd);
                        model.ValDt = DateTimeExtension.ParseExactValueToStr(item.ValDt, "yyyyMMdd", "yyyy/MM/dd");
                        model.ExDat = DateTimeExtension.ParseExactValueToStr(item.ExDat, "yyyyMMdd", "yyyy/MM/dd");
                        model.IssuInstNm = item.IssuInstNm;
                        // The percent sign is appended to the coupon rate as received, with no
                        // scaling, unlike YldRto below, which is multiplied by 100 first.
                        model.FcIntRt = item.FcIntRt + "%";
                        model.BondRtgLvlCd = item.BondRtgLvlCd;
                        model.BondRtgLvlDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("117100", item.BondRtgLvlCd);
                        model.FaceVal = item.FaceVal;
                        model.ByDt = DateTimeExtension.ParseExactValueToStr(item.ByDt, "yyyyMMdd", "yyyy/MM/dd");
                        model.TxnPrc = item.TxnPrc;
                        // The yield is converted to decimal with 0M as the fallback, multiplied by
                        // 100, rounded to four places away from zero, then printed with four
                        // decimals. For example, 0.0325 gives "3.2500%", and 0.0123445 gives
                        // 1.23445, which becomes "1.2345%" (to-even rounding would give 1.2344).
                        model.YldRto = Math.Round(DataConvert.Object2Decimal(item.YldRto, 0M) * 100, 4, MidpointRounding.AwayFromZero).ToString("0.0000") + "%";
                        model.IntArDyBssCd = item.IntArDyBssCd;
                        model.IntArDyBssDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114455", item.IntArDyBssCd);
                        model.IntPymtMtdCd = item.IntPymtMtdCd;
                        model.IntPymtMtdDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("103200", item.IntPymtMtdCd);
                        model.IntPymtDayAdjRlCd = item.IntPymtDayAdjRlCd;
                        model.IntPymtDayAdjRlDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114328", item.IntPymtDayAdjRlCd);
                        model.IntArDyBss = item.IntArDyBss;
                        model.BlmbrgTheTFPaymentInt = item.BlmbrgTheTFPaymentInt;
                        model.FnMktIntRtTpCd = item.FnMktIntRtTpCd;
                        // No parameter lookup is used here: a blank code shows as empty, "01"
                        // shows as fixed rate (固定利率), and any other value shows as floating rate
                        // (浮动利率).
                        model.FnMktIntRtTpDisplay = string.IsNullOrWhiteSpace(item.FnMktIntRtTpCd) ? "" : item.FnMktIntRtTpCd == "01" ? "固定利率" : "浮动利率";
                        model.YrIntPymtCnt = item.YrIntPymtCnt;
                        // The yearly payment count is treated as a code too, and its display text
                        // comes from the parameter lookup.
                        model.YrIntPymtCntDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("117013", item.YrIntPymtCnt);
                        modelLst.Add(model);
                    }
                }
            }

            return modelLst;
        }

        /// <summary>
        /// 【机构现券-对冲交易查询】查询利率互换信息(企业)
        /// </summary>
        /// <param name="cstID">客户ID</param>
        /// <returns></returns>
        public List<RateHedgingQueryEnterpriseModel> SeachEnterpriseHedgingInterbankInfo(string cstID, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            List<RateHedgingQueryEnterpriseModel> modelLst = new List<RateHedgingQueryEnterpriseModel>();

            // Enterprise hedging query: it takes a customer ID instead of a request object, and it
            // calls the same hedging service field used by the bond query.
            var result = iRateHedgingQueryInterbankBllService.SeachEnterPriseHedgingInterbankInfo(cstID, pageJump, recPerPage, ref pageParam);
            if (result != null && result.CtrList != null && result.CtrList.Count > 0)
            {
                // This response has no group level, so every CtrList record becomes a row.
                foreach (CtrList item in result.CtrList)
                {
                    var model = new RateHedgingQueryEnterpriseModel();

                    model.CtrMnulId = item.CtrMnulID;
                    model.AspdId = item.ASPDID;
                    model.CrLnCtrSN = item.CrLnCtrSN;
                    model.CstId = item.CstID;
                    model.CstNm = item.CstNm;
                    // The raw contract amount is kept next to its formatted display form, so
                    // callers can use either one.
                    model.CtrTAmt = item.CtrTAmt;
                    model.CtrTAmtDisplay = MoneyFormatting.FormatMoney(item.CtrTAmt, 2, "");
                    // The raw yyyyMMdd start date is kept, and its dashed display form is added
                    // alongside it.
                    model.StDt = item.StDt;
                    model.StDtDisplay = DateTimeExtension.ParseExactValueToStr(item.StDt, "yyyyMMdd", "yyyy-MM-dd");
                    model.Ddln = item.Ddln;
                    model.TrmUnCd = item.TrmUnCd;
                    model.LmtRvlInd = item.LmtRvlInd;
                    model.HdlInsId = item.HdlInsID;
                    model.HdlInstNm = item.HdlInsNm;
                    model.CtrId = item.CtrID;
                    model.CtrCcyCd = item.CtrCcyCd;
                    model.CtrCcyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", item.CtrCcyCd);
                    // The raw balance is kept next to its two-decimal display form, as with the
                    // contract amount.
                    model.CtrBal = item.CtrBal;
                    model.CtrBalDisplay = MoneyFormatting.FormatMoney(item.CtrBal, 2, "");
                    modelLst.Add(model);
                }
            }

            return modelLst;
        }

        /// <summary>
        /// 转换前置交易状态代码
        /// </summary>
        /// <param name="oldFnMktExstnStCd"></param>
        /// <returns></returns>
        private string ConvertFnMktExstnStCd(string oldFnMktExstnStCd)
        {
            // Every path below either assigns this value or returns early, so the empty initial
            // value is never what gets returned.
            string result = string.Empty;

            // Null, empty or whitespace input is returned as it came in, so null stays null
            // instead of becoming an empty string.
            if (string.IsNullOrWhiteSpace(oldFnMktExstnStCd))
            {
                return oldFnMktExstnStCd;
            }

            // Listed six-digit codes map to two-digit codes; for example, "084014" becomes "05".
            // Any code not listed, such as "084020", is returned unchanged by the default branch.
            switch (oldFnMktExstnStCd)
            {
                //已发送金市前置
                case "084003":
                    result = "01";
                    break;
                //已确认
                case "084012":
                    result = "02";
                    break;

                case "084014":
                    result = "05";
                    break;
                //已作废
                case "084015":
                    result = "08";
                    break;
                //已拒绝
                case "084016":
                    result = "09";
                    break;
                //已冲销
                case "084017":
                    result = "10";
                    break;
                default:
                    result = oldFnMktExstnStCd;
                    break;

            }
            return result;
        }
    }
}
