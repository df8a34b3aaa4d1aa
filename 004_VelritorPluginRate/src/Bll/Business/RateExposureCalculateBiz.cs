/*
 * Runs the exposure trial calculation for a rate trade and offers related balance, exchange-rate,
 * limit and credit-occupation queries. GetExposureCalculateResult chains back-end calls, each fed
 * by the previous answer: first the customer's netting class (R414), then the product counterparty
 * class (R170). Unless the hedge method is "01", it then fetches the available limit (R203) and
 * the exposure itself (A09462003). Each response is kept in a public field, and GetAvlLmt reads
 * those fields, so it depends on the trial calculation having run first. The other query methods
 * wrap single service calls and show errors to the user.
 */
using System;
using System.Collections.Generic;

using Allemex.Core.Extension;
using Allemex.Common.Env;
using Allemex.Common.Cache;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Threading;

using Allemex.Communication.VO.P8.A0541MR22;
using Allemex.Communication.VO.P8.A0551R414;
using Allemex.Communication.VO.P8.A0551R170;
using Allemex.Communication.VO.P8.A0621R203;
using Allemex.Communication.VO.P8.A09462003;
using Allemex.Communication.VO.P8.E0181S421;
using Allemex.Communication.VO.P8.A0551E492;


using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.Bll.Service;

namespace Velritor.Plugin.Rate.Bll.Business
{
    /// <summary>
    /// Keeps the latest response of each query in public fields; each new call overwrites the
    /// earlier value.
    /// </summary>
    public class RateExposureCalculateBiz
    {

        /// <summary>
        /// 获取客户后续净额结算信息
        /// </summary>
        public ResponseA0551R414 responseA0551R414;
        /// <summary>
        /// 获取产品对手方匹配
        /// </summary>
        public ResponseA0551R170 responseA0551R170;
        /// <summary>
        /// 获取客户主协议可用额度
        /// </summary>
        public ResponseA0621R203 responseA0621R203;
        /// <summary>
        /// 获取计算出来的敞口
        /// </summary>
        public ResponseA09462003 responseA09462003;
        /// <summary>
        /// 根据账户编号查账户余额
        /// </summary>
        public ResponseE0181S421 responseE0181S421;
        /// <summary>
        /// 根据币种查汇率信息
        /// </summary>
        public ResponseA0551E492 responseA0551E492;
        /// <summary>
        /// 获取A0541MR22（订单授信占用及可用额度计算）的返回报文
        /// </summary>
        public ResponseA0541MR22 responseA0541MR22;

        /// <summary>
        /// Service instance shared by every query in this class, created together with the object.
        /// </summary>
        RateExposureCalculateBllService ExposureCalculateService = new RateExposureCalculateBllService();
        /// <summary>
        /// 按币种获取估值 保留位数的方法
        /// </summary>
        /// <param name="CurCurrencyInfo">币种model</param>
        /// <param name="Amt">金额</param>
        /// <param name="CrBtModCd">保留方式  1 舍去 2进一</param>
        /// <returns></returns>
        public decimal FormatRskEsrByCcyCd(CurrencyInfoModel CurCurrencyInfo, decimal Amt, string CrBtModCd = "02")
        {
            //进位方式 1 舍去 2进位
            int Bits = DataConvert.Object2Int(CurCurrencyInfo.AgrmRsrvSnBit, 2);
            // The result stays 0 unless the mode is exactly "01" or "02"; any other mode string
            // returns 0. The number of decimal places comes from the currency, with 2 passed to
            // DataConvert as the fallback.
            decimal RtAmt = 0;
            // Scale factor for the chosen decimal places: 2 places gives 100.
            decimal Num = (decimal)Math.Pow(10, Bits);
            decimal AmtDec = Amt;
            switch (CrBtModCd)
            {
                // Example with 2 places and 12.341: "01" gives floor(1234.1)/100 = 12.34, and "02"
                // gives ceiling(1234.1)/100 = 12.35. For negative amounts, ceiling moves toward
                // zero, so -12.341 with "02" gives -12.34.
                case "01": RtAmt = Math.Floor(AmtDec * Num) / Num; break;
                case "02": RtAmt = Math.Ceiling(AmtDec * Num) / Num; break;
                default: break;
            }
            return RtAmt;
        }
        /// <summary>
        /// 获取敞口试算返回结果
        /// </summary>
        /// <returns></returns>
        public bool GetExposureCalculateResult(RateTradeInfoModel CurTrade, ref ResponseA09462003 ExposureResult)
        {
            try
            {
                // Needs the current company. Each later step returns false when its key output
                // field is missing, and ExposureResult is assigned only on the two success paths.
                RequestA0551R414 requestA0551R414 = new RequestA0551R414()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId
                };
                responseA0551R414 = ExposureCalculateService.GetCstActBKGRD(requestA0551R414);//请求客户后续净额结算信息
                if (responseA0551R414 == null || string.IsNullOrEmpty(responseA0551R414.FnMktCstCLCd))
                {
                    return false;
                }
                // R170 is keyed by the netting class from R414 and by the trade's dates, amount
                // and currency. The end date is sent as yyyyMMdd, and the trade start date fills
                // both the start and entrust date fields.
                RequestA0551R170 requestA0551R170 = new RequestA0551R170()
                {
                    FnMktCstCLCd = responseA0551R414.FnMktCstCLCd,
                    FnMkTnTpCd = "00001008",
                    EntrstStDt = CurTrade.EntrstStDt,
                    CptlTxnExDat = CurTrade.CptlTxnExDat.ToStringEx("yyyyMMdd"),
                    BOPNmlPnAmt = CurTrade.BOPNmlPnAmt.SafeToString(),
                    DrwSdNmlPnpCcyCd = CurTrade.NmlPnpCcyCd,
                    EntrstDt = CurTrade.EntrstStDt,

                };
                responseA0551R170 = ExposureCalculateService.GetPDCstMtch(requestA0551R170);//请求产品对手方匹配
                if (responseA0551R170 == null || string.IsNullOrEmpty(responseA0551R170.PDCLCd))
                {
                    return false;
                }
                //专场业务，订单授信占用计算需要用到的参数
                if (CurTrade.HdgMtdCd != "01")
                {
                    // Runs only when the hedge method is not "01". The limit is looked up with the
                    // counterparty class from R170, and the response must contain both a currency
                    // and an amount.
                    RequestA0621R203 request203 = new RequestA0621R203()
                    {
                        CstID = Environments.Instance.CurCompany.CompanyId,
                        FnMktCstCLCd = responseA0551R414.FnMktCstCLCd,
                        PDCLCd = responseA0551R170.PDCLCd,
                        ASPDECD = "00001012"
                    };
                    responseA0621R203 = ExposureCalculateService.GetCstAvlLmt(request203);//请求该客户对产品对手方可用额度
                    if (responseA0621R203 == null || string.IsNullOrEmpty(responseA0621R203.CcyCd) || string.IsNullOrEmpty(responseA0621R203.AvlLmt))
                    {
                        return false;
                    }
                    List<PD> pdList = new List<PD>();

                    // The trade is sent as a single product line with sequence number 1 and
                    // yyyyMMdd dates.
                    PD pd = new PD()
                    {
                        SNID = "1",
                        DrvtPDSrplsNmlPnAmt = CurTrade.BOPNmlPnAmt.SafeToString(),
                        NmlPnpCcyCd = CurTrade.NmlPnpCcyCd,
                        ValDt = CurTrade.ValDt.ToStringEx("yyyyMMdd"),
                        ExDat = CurTrade.CptlTxnExDat.ToStringEx("yyyyMMdd")
                    };
                    pdList.Add(pd);
                    // The exposure request carries the limit and its currency from R203; the
                    // pledge and exemption inputs are fixed at "0" and the netting class is sent
                    // empty.
                    RequestA09462003 requestA09462003 = new RequestA09462003()
                    {
                        DfltInd = "0",
                        PDID = "00001008",
                        PdInf = pdList,
                        FnMktCstCLCd = "",
                        AvlLmt = responseA0621R203.AvlLmt,
                        AvlLmtCcyCd = responseA0621R203.CcyCd,
                        ActPyQlfdFncPlgAmt = "0",
                        InlQlfdFncPDExmptPctg = "0"
                    };
                    responseA09462003 = ExposureCalculateService.GetCalculateExposure(requestA09462003);
                    // The result is accepted only when both the required pledge amount and its
                    // currency are present.
                    if (responseA09462003 == null || string.IsNullOrEmpty(responseA09462003.ShldPrsuQlfdFncPlgAmt) || string.IsNullOrEmpty(responseA09462003.InlQlfdFncPlgCcyCd))
                    {
                        return false;
                    }
                    ExposureResult = responseA09462003;
                }
                else
                {
                    // For hedge method "01" no further calls are made. An empty limit response is
                    // stored and the exposure is set to a zero pledge amount, so a later GetAvlLmt
                    // returns this empty object instead of querying.
                    responseA0621R203 = new ResponseA0621R203();
                    responseA09462003 = new ResponseA09462003() { ShldPrsuQlfdFncPlgAmt = "0" };
                    ExposureResult = responseA09462003;
                }
                return true;
            }
            catch (Exception ex)
            {
                // The error window is shown on the UI thread, so this method works when called
                // from a background thread; the other queries in this class show errors directly.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, "敞口试算失败", new Velritor.Frame.CommonControl.ExceptonMessageWindow());//显示错误提示
                });
                return false;
            }
        }

        /// <summary>
        /// 根据账户编号查账户余额
        /// </summary>
        /// <param name="AccID"></param>
        /// <returns></returns>
        public ResponseE0181S421 GetMarginAccountBalance(string AccID)
        {
            // Same as GetBalanceByAccount, but also stores the result in responseE0181S421; a
            // failed query stores null.
            responseE0181S421 = GetBalanceByAccount(AccID);//根据账户编号查账户余额
            return responseE0181S421;
        }

        /// <summary>
        /// 根据账户编号查账户余额 参数可以在外面组装
        /// </summary>
        /// <param name="AccID"></param>
        /// <returns></returns>
        public ResponseE0181S421 GetBalanceByAccount(string AccID)
        {
            try
            {
                RequestE0181S421 requestASP97 = new RequestE0181S421()
                {
                    CstAccNo = AccID//账户编号
                };
                return ExposureCalculateService.GetAccountBalance(requestASP97);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "E0181S421", new Velritor.Frame.CommonControl.ExceptonMessageWindow());//显示错误提示
                return null;
            }

        }
        /// <summary>
        /// 根据币种查汇率信息
        /// </summary>
        /// <returns></returns>
        public ResponseA0551E492 GetExposureConvertByCcyCd(string SpotMdlCnvrCcyCd, string FnMkCnCcy1Amt, string FwdMdlCnvrCcyCd)
        {
            try
            {
                // Sends a single conversion entry with UsedInd fixed at "1"; the amount is passed
                // as text.
                InGroup inGroup = new InGroup()
                {
                    SpotMdlCnvrCcyCd = SpotMdlCnvrCcyCd,//币种代码
                    FnMkCnCcy1Amt = FnMkCnCcy1Amt,//敞口金额
                    FwdMdlCnvrCcyCd = FwdMdlCnvrCcyCd,//币种代码
                    UsedInd = "1",
                };
                RequestA0551E492 requestASP107 = new RequestA0551E492();
                requestASP107.InGroup = new List<InGroup>();
                requestASP107.InGroup.Add(inGroup);
                return ExposureCalculateService.GetExposureConvertByCcyCd(requestASP107);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551E492", new Velritor.Frame.CommonControl.ExceptonMessageWindow());//显示错误提示
                return null;
            }

        }
        /// <summary>
        /// 获取客户主协议可用额度查询
        /// </summary>
        public ResponseA0621R203 GetAvlLmt()
        {
            try
            {
                // Returns the stored limit when there is one, including the empty object stored
                // for hedge method "01". Otherwise it needs responseA0551R414 and
                // responseA0551R170 from an earlier trial calculation; if either is null, the
                // resulting exception is shown and null is returned.
                if (responseA0621R203 == null)
                {
                    // Unlike the limit request in the trial calculation, this request does not set
                    // ASPDECD.
                    RequestA0621R203 requestASP62 = new RequestA0621R203()
                    {
                        CstID = Environments.Instance.CurCompany.CompanyId,
                        FnMktCstCLCd = responseA0551R414.FnMktCstCLCd,
                        PDCLCd = responseA0551R170.PDCLCd,
                    };
                    responseA0621R203 = ExposureCalculateService.GetCstAvlLmt(requestASP62);
                }
                return responseA0621R203;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0621R203", new Velritor.Frame.CommonControl.ExceptonMessageWindow());//显示错误提示
                return null;
            }
        }

        /// <summary>
        /// 订单授信占用及可用额度计算
        /// </summary>
        /// <returns></returns>
        public ResponseA0541MR22 GetA0541MR22(RequestA0541MR22 requestA0541MR22)
        {
            // A null request skips the call and returns the previously stored response, which may
            // itself be null. There is no catch here, so service exceptions reach the caller.
            if (requestA0541MR22 != null)
            {
                responseA0541MR22 = ExposureCalculateService.GetRiskExposure(requestA0541MR22);
            }
            return responseA0541MR22;
        }
    }
}
