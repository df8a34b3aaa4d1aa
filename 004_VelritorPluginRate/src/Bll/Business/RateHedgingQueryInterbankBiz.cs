/*
 * Turns responses from IRateHedgingQueryInterbankBllService into objects ready for the view: a
 * paged bond search list, a bond detail model and a loan trade model. It also passes raw
 * loan-detail queries and bond save/delete requests straight through. Each mapper starts from an
 * empty result and fills it only when the response and its nested groups are non-null and
 * non-empty. Callers therefore get an empty list or a default model instead of null. Code values
 * become display text through ParamHandler lookups, and yyyyMMdd dates are reformatted. Two string
 * converters rewrite settlement-day and settlement-cycle codes from a trade agreement into display
 * text or into two-digit codes.
 */
using Velritor.Frame.ViewModel.CommonControl;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0212D067;
using Allemex.Communication.VO.P8.A0541C159;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541K641;
using Allemex.Communication.VO.P8.A0541K642;
using Allemex.Core.Extension;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velritor.Plugin.Rate.Bll.Business
{
    /// <summary>
    /// 利率避险-同业查询相关业务逻辑
    /// </summary>
    public class RateHedgingQueryInterbankBiz
    {
        /// <summary>
        /// 外汇衍生品交易代码
        /// </summary>
        private const string WFEXTRPID = "1001";

        /// <summary>
        /// 利率避险-同业查询相关BllService
        /// </summary>
        private IRateHedgingQueryInterbankBllService iRateHedgingQueryInterbankBllService;

        /// <summary>
        /// 客户确认购买价格相关BllService接口
        /// </summary>
        private ICustomerConfirmedPurchasePriceBllService customerConfirmedPurchasePriceBllService = new CustomerConfirmedPurchasePriceBllService();

        /// <summary>
        /// 同业标识
        /// </summary>
        private string smBsnInd = string.Empty;

        /// <summary>
        /// 利率避险-同业查询相关BllService构造
        /// </summary>
        public RateHedgingQueryInterbankBiz()
        {
            // init
            iRateHedgingQueryInterbankBllService = new RateHedgingQueryInterbankBllService();

            // Same rule as in the other Biz classes: smBsnInd is copied from the first cached
            // group only when a current user exists and the list is non-empty; otherwise it stays
            // empty.
            if (Environments.Instance != null && Environments.Instance.CurUser != null
                && SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
            {
                smBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;
            }
        }
        /// <summary>
        /// 查询债券
        /// </summary>
        /// <param name="bondCd">债券代码</param>
        /// <param name="pageJump">当前页</param>
        /// <param name="recPerPage">显示条数</param>
        /// <param name="pageParam">分页参数</param>
        /// <returns>查询信息</returns>
        public List<SearchListItem> GetSameBusBondInfo(string bondCd, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            List<SearchListItem> bondCdList = new List<SearchListItem>();
            // pageParam is passed by ref, so paging data the service writes into it reaches the
            // caller even when the returned list is empty.
            ResponseA0541C159 a0541c159Response = iRateHedgingQueryInterbankBllService.GetBondCodeItemsInfo(bondCd, pageJump
                                                                                                           , recPerPage, ref pageParam);

            if (a0541c159Response != null && a0541c159Response.BondCdGroup != null && a0541c159Response.BondCdGroup.Count > 0)
            {
                foreach (BondCdGroup bondCdGroup in a0541c159Response.BondCdGroup)
                {
                    SearchListItem item = new SearchListItem();
                    // Id, DisplayValue and KeyWord carry FnMkImtECD, the bond code and the market
                    // code. These are the three values GetSameBusBondDetailsInfo takes, in the
                    // order bondCd, mktCd, fnMkImtECD.
                    item.Id = bondCdGroup.FnMkImtECD;
                    item.DisplayValue = bondCdGroup.BondCd;
                    item.KeyWord = bondCdGroup.MktCd;
                    // The suffix is a dot followed by the parameter name found for this market
                    // code, so the list shows the bond code with its market after it.
                    item.Suffix = "." + ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code107925", bondCdGroup.MktCd);
                    bondCdList.Add(item);
                }
            }

            return bondCdList;
        }

        /// <summary>
        /// 查询债券信息
        /// </summary>
        /// <param name="bondCd">债券代码</param>
        /// <param name="mktCd">交易品种</param>
        /// <param name="fnMkImtECD">债券编号</param>
        /// <returns>RateHedgingQueryInterbankModel交易模型</returns>
        public RateHedgingQueryInterbankModel GetSameBusBondDetailsInfo(string bondCd, string mktCd, string fnMkImtECD)
        {
            RateHedgingQueryInterbankModel rateHedgingQueryInterbankModel = new RateHedgingQueryInterbankModel();

            ResponseA0541K642 a0541k642Response = iRateHedgingQueryInterbankBllService.GetBondCodeDetailsInfo(bondCd, mktCd, fnMkImtECD);

            if (a0541k642Response != null && a0541k642Response.BondGroup != null && a0541k642Response.BondGroup.Count > 0)
            {
                // Only the first BondGroup and, below it, the first BondHedgPo entry are mapped;
                // any further entries are ignored.
                BondGroup bondGroup = a0541k642Response.BondGroup.FirstOrDefault();

                if (bondGroup.BondHedgPo != null && bondGroup.BondHedgPo.Count > 0)
                {
                    rateHedgingQueryInterbankModel.BondCd = bondGroup.BondHedgPo[0].BondCd;
                    rateHedgingQueryInterbankModel.MktCd = bondGroup.BondHedgPo[0].MktCd;
                    rateHedgingQueryInterbankModel.BondCcyCd = bondGroup.BondHedgPo[0].BondCcyCd;
                    rateHedgingQueryInterbankModel.BondCcyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", bondGroup.BondHedgPo[0].BondCcyCd);
                    // Both dates go from yyyyMMdd text to yyyy/MM/dd text with slashes, the
                    // display form used by this string-typed model.
                    rateHedgingQueryInterbankModel.ValDt = bondGroup.BondHedgPo[0].ValDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                    rateHedgingQueryInterbankModel.ExDat = bondGroup.BondHedgPo[0].ExDat.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
                    rateHedgingQueryInterbankModel.IssuInstNm = bondGroup.BondHedgPo[0].IssuInstNm;
                    // A literal "%" is appended, so a rate of 3.5 shows as "3.5%"; string
                    // concatenation turns a null rate into "%" alone.
                    rateHedgingQueryInterbankModel.FcIntRt = bondGroup.BondHedgPo[0].FcIntRt + "%";
                    rateHedgingQueryInterbankModel.BondRtgLvlCd = bondGroup.BondHedgPo[0].BondRtgLvlCd;
                    rateHedgingQueryInterbankModel.FaceVal = bondGroup.BondHedgPo[0].FaceVal;
                    rateHedgingQueryInterbankModel.IntArDyBssCd = bondGroup.BondHedgPo[0].IntArDyBssCd;
                    rateHedgingQueryInterbankModel.IntPymtMtdCd = bondGroup.BondHedgPo[0].IntPymtMtdCd;
                    rateHedgingQueryInterbankModel.IntPymtDayAdjRlCd = bondGroup.BondHedgPo[0].IntPymtDayAdjRlCd;
                    rateHedgingQueryInterbankModel.IntArDyBss = bondGroup.BondHedgPo[0].IntArDyBss;
                    rateHedgingQueryInterbankModel.BlmbrgTheTFPaymentInt = bondGroup.BondHedgPo[0].BlmbrgTheTFPaymentInt;
                    rateHedgingQueryInterbankModel.FnMktIntRtTpCd = bondGroup.BondHedgPo[0].FnMktIntRtTpCd;
                    rateHedgingQueryInterbankModel.YrIntPymtCnt = bondGroup.BondHedgPo[0].YrIntPymtCnt;
                    rateHedgingQueryInterbankModel.FnMkImtShrtNm = bondGroup.BondHedgPo[0].FnMkImtShrtNm;
                }
            }

            return rateHedgingQueryInterbankModel;
        }

        /// <summary>
        /// 查询贷款详情信息
        /// </summary>
        /// <param name="ctrId">合约编号</param>
        /// <param name="LoanStatus">贷款状态</param>
        /// <returns>RateTradeInfoModel交易模型</returns>
        public RateTradeInfoModel GetLoanDetailsInfo(string ctrId, ref string LoanStatus)
        {
            // When the response is null the default model is returned and the LoanStatus argument
            // keeps whatever value the caller passed in.
            RateTradeInfoModel tradeInfoModel = new RateTradeInfoModel();

            ResponseA0212D067 a0212d067Response = GetLoanDetails(ctrId);

            if (a0212d067Response != null)
            {
                // The contract status is handed back through the ref parameter rather than stored
                // in the model.
                LoanStatus = a0212d067Response.CtrSt;
                // The hedge method code is fixed to "01" for every loan mapped here, whatever the
                // response holds.
                tradeInfoModel.HdgMtdCd = "01";
                tradeInfoModel.CtrID = a0212d067Response.CtrID;
                tradeInfoModel.NmlPnpCcyCd = a0212d067Response.CcyCd;
                tradeInfoModel.BOPNmlPnAmt = a0212d067Response.CtrBal.ToNullableDecimal();
                // Dates are first rewritten as yyyy-MM-dd and then parsed into nullable DateTime
                // values for the model.
                tradeInfoModel.ValDt = a0212d067Response.CtrcSrtDt.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd").ToNullableDateTime();
                tradeInfoModel.CptlTxnExDat = a0212d067Response.CtrExpDtPrd.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd").ToNullableDateTime();

                if (a0212d067Response.CtrDtlGrp != null && a0212d067Response.CtrDtlGrp.Count > 0)
                {
                    // Only the first contract detail group is read, and further down only its
                    // first interest-rate plan entry.
                    tradeInfoModel.PySdIntPyFrqCd = a0212d067Response.CtrDtlGrp[0].RepayModeCd;
                    tradeInfoModel.PySdIntArRlCd = a0212d067Response.CtrDtlGrp[0].IntarCgycd;
                    tradeInfoModel.PySdRsetFrqCd = a0212d067Response.CtrDtlGrp[0].IntsetlCycEcd;

                    if (a0212d067Response.CtrDtlGrp[0].ContractintrtPlanGrp != null && a0212d067Response.CtrDtlGrp[0].ContractintrtPlanGrp.Count > 0)
                    {
                        tradeInfoModel.PySdIntRtTpCd = a0212d067Response.CtrDtlGrp[0].ContractintrtPlanGrp[0].InrtdetAcrdtoCd;
                        tradeInfoModel.DrwSdFixIR = a0212d067Response.CtrDtlGrp[0].ContractintrtPlanGrp[0].Fixir;

                        // The trade direction depends only on whether Fixir is empty. Null or ""
                        // gives "本方支付", and any fixed-rate text gives "本方收取".
                        if (string.IsNullOrEmpty(a0212d067Response.CtrDtlGrp[0].ContractintrtPlanGrp[0].Fixir))
                        {
                            tradeInfoModel.TradeDirectLeft = "本方支付";
                        }
                        else
                        {
                            tradeInfoModel.TradeDirectLeft = "本方收取";
                        }

                        tradeInfoModel.RateTypeCode = a0212d067Response.CtrDtlGrp[0].ContractintrtPlanGrp[0].IntrtCtlgEcd;
                        tradeInfoModel.INTRTSCHDLCD = a0212d067Response.CtrDtlGrp[0].ContractintrtPlanGrp[0].INTRTSCHDLCD;
                        tradeInfoModel.EnterpriseHedgeAcMns = a0212d067Response.CtrDtlGrp[0].ContractintrtPlanGrp[0].IntrtOpt1Val;
                    }
                }
            }

            return tradeInfoModel;
        }

        /// <summary>
        /// 查询贷款详情信息
        /// </summary>
        /// <param name="ctrId">合约编号</param>
        /// <returns>ResponseA0212D067返回消息</returns>
        public ResponseA0212D067 GetLoanDetails(string ctrId)
        {
            return iRateHedgingQueryInterbankBllService.GetLoanDetailsInfo(ctrId);
        }

        /// <summary>
        /// 保存/删除债券信息
        /// </summary>
        /// <param name="request">RequestA0541K641请求消息体</param>
        public void AddOrDeleteBondInfo(RequestA0541K641 request)
        {
            iRateHedgingQueryInterbankBllService.AddOrDeleteBondInfo(request);
        }

        /// <summary>
        /// 转换交易协议的固定利率复利调整起始日定义
        /// </summary>
        /// <param name="oldAptIntsetlDayDef">交易协议的固定利率复利调整起始日定义</param>
        /// <returns>转换后的交易协议的固定利率复利调整起始日定义</returns>
        public string ConvertAptIntsetlDayDef(string oldAptIntsetlDayDef)
        {
            string result = string.Empty;

            // Null, empty or whitespace input is returned unchanged, not converted to "日".
            if (string.IsNullOrWhiteSpace(oldAptIntsetlDayDef))
            {
                return oldAptIntsetlDayDef;
            }

            // Every "MMWW" is removed and a single leading zero is dropped before "日" is added. So
            // "MMWW05" gives "5日", "MMWW15" gives "15日", and "MMWW0" gives "0日" because a
            // one-character "0" is kept. Input without "MMWW" is returned as is.
            if (oldAptIntsetlDayDef.IndexOf("MMWW") != -1)
            {
                result = oldAptIntsetlDayDef.Replace("MMWW", "");

                if (result.StartsWith("0") && result.Length > 1)
                {
                    result = result.Substring(1, result.Length - 1) + "日";
                }
                else
                {
                    result += "日";
                }
            }
            else
            {
                result = oldAptIntsetlDayDef;
            }

            return result;
        }

        /// <summary>
        /// 转换交易协议的结算周期定义
        /// </summary>
        /// <param name="oldIntsetlCycEcd">交易协议的结算周期定义</param>
        /// <param name="toRate">是否将结果转换为利率方的结算周期定义</param>
        /// <returns>转换后的交易协议的结算周期定义</returns>
        public string ConvertIntsetlCycEcd(string oldIntsetlCycEcd, bool toRate = false)
        {
            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(oldIntsetlCycEcd))
            {
                return oldIntsetlCycEcd;
            }

            // In display mode the six known cycle codes become Chinese text, for example "003M"
            // gives "按季"; any other code is passed through unchanged.
            if (!toRate)
            {
                switch (oldIntsetlCycEcd)
                {
                    case "001M":
                        result = "按月";
                        break;
                    case "002M":
                        result = "按双月";
                        break;
                    case "003M":
                        result = "按季";
                        break;
                    case "004M":
                        result = "按四个月";
                        break;
                    case "006M":
                        result = "按半年";
                        break;
                    case "012M":
                        result = "按年";
                        break;
                    default:
                        result = oldIntsetlCycEcd;
                        break;
                }
            }
            else
            {
                // In rate mode only four cycle codes map to two-digit codes, for example "006M"
                // gives "01". Unlike display mode, "002M", "004M" and unknown codes give an empty
                // string.
                switch (oldIntsetlCycEcd)
                {
                    case "001M":
                        result = "04";
                        break;
                    case "003M":
                        result = "05";
                        break;
                    case "006M":
                        result = "01";
                        break;
                    case "012M":
                        result = "02";
                        break;
                    default:
                        result = "";
                        break;
                }
            }

            return result;
        }
    }
}
