/*
 * Builds and checks the request data for a forward settlement/exchange order on this view model.
 * The order fields come from the page's bound properties (currency pair, accounts and balances,
 * unit type, dates, bond account controls). GetLargerTipBl asks the service for the large-amount
 * limit and decides whether to show a tip. EBnkgBigAmtTxnIndFlagFlag and BranchInquiryAuthority
 * give further check results, and CreateA0551EA10 assembles the order request with its nested
 * guarantee, limit and margin lists. CreateDocumentInfo copies aplyAmt and fnMktSplLmt, which in
 * this code are set only by GetLargerTipBl, so the archive shows the limit from the last run of
 * that query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0551E656;
using Allemex.Communication.VO.P8.A0551E657;
using Allemex.Communication.VO.P8.A0551EA10;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.CommandWpf;
using Allemex.Communication.VO.P8.A0551EA01;
using Allemex.Communication.VO.P8.A0551EA19;


namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class ForwardSettlementExChangeCtrlViewModel : BaseViewModel
    {
        /// <summary>
        /// 异常判断
        /// </summary>
        /// <returns></returns>
        private bool GetLargerTipBl(string fnMktBsnTpCd, string itemCategory, string eBnkgBigAmtTxnInd)
        {
            bool isShow = false;
            // The query sends the pair, the direction, the term and both settlement accounts; the
            // fund character code comes from the itemCategory argument, not the ItemCategory
            // property.
            var request = new RequestA0551E656();
            request.CstID = curCompany.CompanyId;
            request.FrCltFxTnPDTpCd = "02";
            request.FnMkTnTpCd = FnMkTnTpCd;
            request.FnMktBsnTpCd = fnMktBsnTpCd;
            request.FnMkTnDrcCd = FnMkTnDrcCd;
            request.DstlTxnDdlnCd = RemoteTermCd;
            request.CcyPairEngShtNm = CurrencyPair;
            request.FrCltFxTnFndsCharCd = itemCategory;
            // This second assignment replaces the value set a few lines above, so the request
            // carries newFnMkTnDrcCd as the direction.
            request.FnMkTnDrcCd = newFnMkTnDrcCd;
            // bb is used only to pick the transaction currency. It stays empty only when
            // accountBalance1 is null or empty, because a converted decimal never prints as "". In
            // that case the currency comes from AccGroup2.
            string bb = "";
            string ccy = AccGroup1.CcyCd;
            if (!string.IsNullOrEmpty(accountBalance1))
            {
                bb = accountBalance1.Object2Decimal().ToString();
            }
            if (string.IsNullOrEmpty(bb))
            {
                ccy = AccGroup2.CcyCd;
                bb = accountBalance2.Object2Decimal().ToString();
            }
            request.TxnCcyCd = ccy;
            // When the pair starts with CNY, for example "CNY/USD", the accounts and cash/exchange
            // codes are swapped so that account 2 fills the currency-1 slots. Any other pair keeps
            // account 1 in slot 1.
            if (CurrencyPair.ToUpper().StartsWith("CNY"))
            {
                request.FrCltFxTnDslCcy1AccNo = CurrencyAccount2;
                request.FrCltFxTnDslCcy2AccNo = CurrencyAccount1;
                request.Ccy1CshExStCd = AccGroup2.CshExCd;
                request.Ccy2CshExStCd = AccGroup1.CshExCd;
            }
            else
            {
                request.FrCltFxTnDslCcy1AccNo = CurrencyAccount1;
                request.FrCltFxTnDslCcy2AccNo = CurrencyAccount2;
                request.Ccy1CshExStCd = AccGroup1.CshExCd;
                request.Ccy2CshExStCd = AccGroup2.CshExCd;
            }
            ResponseA0551E656 response = new ResponseA0551E656();
            try
            {
                response = service.LoadA0551E656(request);
                // Both limits are stored already formatted with the non-CNY currency prefix, ready
                // for CreateDocumentInfo.
                this.aplyAmt = GetLargeTransactionAmt(response.AplyAmt);
                this.fnMktSplLmt = GetLargeTransactionAmt(response.FnMktSplLmt);
                decimal? largeTransferAmt = response.FnMktSplLmt.ToNullableDecimal();
                // The tip is considered only when the caller passes "1" as the large-amount
                // indicator; any other value gives false.
                if (eBnkgBigAmtTxnInd == "1")
                {
                    // If the service returns a limit, the tip shows only when the limit is
                    // strictly below the entered balance. For example, a limit of 500000 with a
                    // balance of 600000 gives true, and an equal balance gives false. A missing
                    // limit always shows the tip.
                    if (largeTransferAmt.HasValue)
                    {
                        decimal? accountBalance = null;
                        // The balance is read from AccountBalance1 first and from AccountBalance2
                        // only when the first is empty. When neither has a value, no tip is shown.
                        if (!string.IsNullOrEmpty(AccountBalance1))
                        {
                            accountBalance = AccountBalance1.ToNullableDecimal();
                        }
                        else if (!string.IsNullOrEmpty(AccountBalance2))
                        {
                            accountBalance = AccountBalance2.ToNullableDecimal();
                        }
                        if (accountBalance.HasValue)
                        {
                            isShow = largeTransferAmt < accountBalance;
                        }
                        else
                        {
                            isShow = false;
                        }
                    }
                    else
                    {
                        isShow = true;
                    }
                }
                else
                {
                    isShow = false;
                }
            }
            catch (Exception ex)
            {
                // On any service or parsing failure the error is shown and the method returns the
                // initial false. aplyAmt and fnMktSplLmt may then keep older values.
                ExManager.ProcessException(ex, "大额额度查询失败", true);
            }
            return isShow;
        }

        /// <summary>
        /// 先求异常再查询获取是否超过大额额度
        /// </summary>
        /// <returns></returns>
        private string EBnkgBigAmtTxnIndFlagFlag()
        {
            decimal sum = 0;
            // Only the exact text "0" falls through to account 2; "0.00" or an empty
            // AccountBalance2 is still converted as it stands.
            if (!string.IsNullOrEmpty(AccountBalance1) && AccountBalance1 != "0")
            {
                string FrCltFxTnCcy1DstlAmt = AccountBalance1.Object2Decimal().ToString();
                // The chosen balance is converted by the helper, with "840" as the target code,
                // into a figure comparable with SingleQuota.
                sum = ForeignHelper.ForeignHelper.Instance.GetDollardecimalAmt(AccGroup1.CcyCd,
                    FrCltFxTnCcy1DstlAmt, "840");
            }
            else
            {
                string FrCltFxTnCcy2DstlAmt = AccountBalance2.Object2Decimal().ToString();
                sum = ForeignHelper.ForeignHelper.Instance.GetDollardecimalAmt(AccGroup2.CcyCd,
                    FrCltFxTnCcy2DstlAmt, "840");
            }

            decimal singleQuota = SingleQuota.Object2Decimal();
            // A sum at or below the single quota gives "0", anything above gives "1". For example,
            // a quota of 50000 gives "0" for 50000 and "1" for 50000.01. These are the same codes
            // that GetLargerTipBl and CreateA0551EA10 take as eBnkgBigAmtTxnInd.
            if (sum <= singleQuota)
            {
                return "0";
            }
            return "1";
        }

        /// <summary>
        /// 交易分行询价权限校验
        /// </summary>
        /// <returns></returns>
        private string BranchInquiryAuthority()
        {
            try
            {
                // Unlike GetLargerTipBl, this request fixes the product type code to "00001000",
                // sends FnMkTnDrcCd as the business type, and uses null-conditional access on the
                // account groups. Empty balances are sent as "", and a missing remote settlement
                // date is sent as null.
                RequestA0551E657 request = new RequestA0551E657()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    FrCltFxTnPDTpCd = "02",
                    FnMkTnTpCd = "00001000",
                    FnMkTnDrcCd = newFnMkTnDrcCd,
                    FnMktBsnTpCd = FnMkTnDrcCd,
                    CcyPairEngShtNm = CurrencyPair,
                    FrCltFxTnDslCcy1AccNo = CurrencyAccount1,
                    FrCltFxTnDslCcy2AccNo = CurrencyAccount2,
                    Ccy1CshExStCd = AccGroup1?.CshExCd,
                    Ccy2CshExStCd = AccGroup2?.CshExCd,
                    FrCltFxTnCcy1DstlAmt = string.IsNullOrEmpty(AccountBalance1) ? "" : AccountBalance1.Object2Decimal().ToString(),
                    FrCltFxTnCcy2DstlAmt = string.IsNullOrEmpty(AccountBalance2) ? "" : AccountBalance2.Object2Decimal().ToString(),
                    DstlTxnDdlnCd = RemoteTermCd,
                    DstlDlvDt = RemoteSetlDt?.ToString("yyyyMMdd")
                };
                // Returns the server's verification result, an empty one as "".
                return settlementForwardService.BranchInquiryAuthority(request).VerfRslt ?? "";

            }
            catch (Exception ex)
            {
                // Any failure, including one while building the request, is reported in an
                // ExceptonMessageWindow before falling through to return null.
                ExManager.ProcessException(ex, "外汇渠道分行询价权限校验查询失败", new ExceptonMessageWindow());
            }
            // Null means the query failed and the error has already been shown.
            return null;
        }

        /// <summary>
        /// 组织外汇外币交易申请请求实体数据
        /// </summary>
        /// <returns></returns>
        private RequestA0551EA10 CreateA0551EA10(string eBnkgBigAmtTxnInd)
        {
            var request = new RequestA0551EA10();
            // cf, the risk exposure as a decimal, is reused for the risk exposure amount, the
            // limit entry and the pledge fields below.
            decimal cf = RiskExposure.Object2Decimal();

            request.CstID = curCompany.CompanyId;
            request.IPNm = curCompany.CompanyNm;
            request.FrCltFxTnPDTpCd = "02";
            request.FnMktBsnTpCd = FnMkTnDrcCd;
            request.CcyPairEngShtNm = CurrencyPair;
            request.FrCltFxTnDlFndsCharCd = ItemCategory;
            request.FXPrcDetrModCd = UnitType;
            request.FnMkTnDrcCd = newFnMkTnDrcCd;
            request.FnMktCstCLCd = fnMktCstCLCd;
            // The commodity and value currency codes are filled only when the selected pair is
            // found in CurrencyPairList; otherwise they keep their defaults.
            var pair = CurrencyPairList.FirstOrDefault(a => a.CcyPairEngShtNm == CurrencyPair);
            if (pair != null)
            {
                request.CmdtyCcyCd = pair.CmdtyCcyCd;
                request.ValCcyCd = pair.ValCcyCd;
            }
            // An empty balance is sent as ""; otherwise the balance is sent as its parsed decimal
            // text.
            request.FrCltFxTnCcy1DstlAmt = string.IsNullOrEmpty(AccountBalance1) ? "" : AccountBalance1.ToNullableDecimal().ToString();
            request.FrCltFxTnDslCcy1AccNo = CurrencyAccount1;
            request.FrCltFxTnCcy2DstlAmt = string.IsNullOrEmpty(AccountBalance2) ? "" : AccountBalance2.ToNullableDecimal().ToString();
            request.FrCltFxTnDslCcy2AccNo = CurrencyAccount2;
            request.Ccy1CshExStCd = AccGroup1.CshExCd;
            // In the fields that follow, SmyCd keeps the text of Abstract before the first "-".
            // StatCdNmDsc joins the part of StatisticalCode before its first "-" with the part of
            // CorporateName before its first "-", so "123-X" and "ABC-Y" give "123ABC". The cutoff
            // time is sent as yyyyMMdd followed by Hour, Minute and "00", or "" when CutoffTime
            // has no value.
            request.Ccy2CshExStCd = AccGroup2.CshExCd;


            //交易代码
            request.SAFETxnID = TransactionCode;
            //业务指令号
            request.SAFEBtchPtsIDDsc = InstructionsNo;
            //国结用途
            request.SAFEExStUseCd = Purpose;
            //国结详细用途
            request.ExStDtlUseDsc = DetailedUse;
            //备注
            request.Rmrk = Remarks;
            //大额交易
            request.EBnkgBigAmtTxnInd = "";
            //摘要
            request.SmyCd = Abstract?.Substring(0, Abstract.IndexOf("-"));
            //统计代码
            request.StatCdNmDsc = StatisticalCode?.Substring(0, StatisticalCode.IndexOf("-")) + CorporateName.Split('-')[0];
            //报价类型
            request.PdOrdTpCd = PdOrdTpCd;
            //止盈
            request.EntrstPrc = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(StopEarningsPice, -1, 1);
            //止损
            request.StplsEntrstPrc = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(StopLossPice, -1, 1);
            //截止时间
            request.EdDtTm = !CutoffTime.HasValue ? "" : Convert.ToDateTime(CutoffTime).ToString("yyyyMMdd") + Hour + Minute + "00";

            // The execution type is "2" when both boxes are checked, "0" for the deposit account
            // alone and "1" for the capital limit alone. When neither is checked, ExecTpInd is not
            // set here.
            if (DepositAccountIsChecked && CapitalLimitIsChecked)
            {
                request.ExecTpInd = "2";
            }
            else if (DepositAccountIsChecked)
            {
                request.ExecTpInd = "0";
            }
            else if (CapitalLimitIsChecked)
            {
                request.ExecTpInd = "1";
            }

            request.DrvtInlRskEsrAmt = cf.ToString();
            //风险敞口
            request.FnMktOcpLmt = Frozen.Object2Decimal().ToString();
            // The mobile number, operator id and names are taken from the current logged-in user
            // in Environments.
            var mblInfo = Environments.Instance.CurUser;
            request.MblPhNo = mblInfo.MoveTelNo;
            request.TxnTrID = mblInfo.EntpOprId;
            request.AplyEmpeNm = mblInfo.EntpOprNm;
            request.EMPEIDLANDNM = mblInfo.EmpeIdLandNm;
            request.AutoSDInd = "0";
            request.GrcPrdInd = "0";
            //非交割日时间
            
            request.FxFwdTxnModCd = TransactionMode;
            // The near-end term and date are sent only for transaction mode "2", and
            // ProximalSetlDt must then have a value or .Value throws. Other modes send "" for
            // both.
            request.NrEndTxnDdlnCd = TransactionMode == "2" ? ProximalTermCd : "";
            request.NrEndDlvDt = TransactionMode == "2" ? ProximalSetlDt.Value.ToString("yyyyMMdd") : "";
            // Unit type "10" sends no remote term and takes the delivery date from SetlDt. Other
            // types use RemoteTermCd and RemoteSetlDt, so the date used must have a value.
            request.DstlTxnDdlnCd = UnitType == "10" ? "" : RemoteTermCd;
            request.DstlDlvDt = UnitType == "10" ? SetlDt.Value.ToString("yyyyMMdd") : RemoteSetlDt.Value.ToString("yyyyMMdd");
            // The large-amount indicator replaces the "" set earlier only for unit types "01" and
            // "10".
            if (UnitType == "01" || UnitType == "10")
            {
                request.EBnkgBigAmtTxnInd = eBnkgBigAmtTxnInd;
            }

            // Unit types "01" and "06" build the guarantee from the bond account controls. Every
            // other unit type goes to the margin-account branch below.
            if (UnitType == "01" || UnitType == "06")
            {
                // The settlement date falls back to FnMkTnDt when SetlDt is not set.
                if (SetlDt.HasValue)
                {
                    request.SetlDt = Convert.ToDateTime(SetlDt).ToString("yyyyMMdd");
                }
                else
                {
                    request.SetlDt = FnMkTnDt;
                }
                if (UnitType == "06")
                {
                    request.FrCltFxTnCstDstlPrc = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(IntentionalPrice, -1, 1);
                    // The quick-lock id is attached only for type "06" when the quick-skip path is
                    // active and an id is present.
                    if (IsQuickSkip && !string.IsNullOrEmpty(QuickLockPriceShrctTnArID))
                    {
                        request.ShrctTnArID = QuickLockPriceShrctTnArID;
                    }
                }
                request.PDCLCd = pDCLCd;
                // One WrntInf carrying one LmtInf is sent; the limit entry repeats the risk
                // exposure and the frozen amount already put on the request.
                var wrntInf = new WrntInf();
                var lmtInf = new LmtInf();
                lmtInf.DrvtInlRskEsrAmt = cf.ToString();
                lmtInf.FnMktOcpLmt = request.FnMktOcpLmt;
                lmtInf.FnMktAvlLmtCcyCd = fnMktAvlLmtCcyCd;
                wrntInf.lmtInf = new List<LmtInf>();
                wrntInf.lmtInf.Add(lmtInf);

                wrntInf.InlQlfdFncPDExmptPctg = inlQlfdFncPDExmptPctg;
                wrntInf.AfCvInlQlfdFncPlgPrc = cf.ToString();
                // The deduction is the risk exposure minus FstFrozen. For example, cf 1000 and
                // FstFrozen 300 give "700".
                wrntInf.DdcnExmptAfSPQFPlgAmt = (cf - FstFrozen).ToString();
                wrntInf.InlQlfdFncPlgCcyCd = riskExposureCcycd;
                // When the list is null or empty, wrntCstPDInf and plgDtlInf are not assigned
                // here.
                if (BondAccountCtrlList != null && BondAccountCtrlList.Count > 0)
                {
                    wrntInf.wrntCstPDInf = new List<WrntCstPDInf>();
                    var wrntCstPDInf = new WrntCstPDInf();
                    wrntCstPDInf.CstMGrpTpCd = fnMktCstCLCd;
                    wrntCstPDInf.PDCLCd = pDCLCd;
                    wrntInf.wrntCstPDInf.Add(wrntCstPDInf);
                    wrntInf.plgDtlInf = new List<PlgDtlInf>();
                    // Each usable bond control adds one PlgDtlInf with exactly one MrgnInf, so the
                    // pledge list has as many entries as controls with a frozen balance.
                    foreach (var ctrl in BondAccountCtrlList)
                    {
                        if (ctrl == null)
                        {
                            continue;
                        }
                        var ctrlDataContext = ctrl.DataContext as BondAccountCtrlViewModel;
                        // Null controls, controls whose DataContext is not a
                        // BondAccountCtrlViewModel, and those whose FrozenBal is empty or parses
                        // to zero are skipped.
                        if (ctrlDataContext == null || string.IsNullOrEmpty(ctrlDataContext?.FrozenBal) || ctrlDataContext.FrozenBal.ToNullableDecimal().GetValueOrDefault() == 0)
                        {
                            continue;
                        }

                        var plgDtlInf = new PlgDtlInf();
                        plgDtlInf.CltCgyCd = "15";
                        plgDtlInf.AfCvQlfdFncPlgAmt = ctrlDataContext?.CnyBal.ToString();

                        var mrgnInf = new MrgnInf();
                        mrgnInf.AcFrzSN = ctrlDataContext?.CtAcSN;
                        mrgnInf.AccID = ctrlDataContext?.ACCID;
                        mrgnInf.CcyCd = ctrlDataContext?.CcyCd;
                        mrgnInf.MrgnCshExStCd = ctrlDataContext?.CshExCd;
                        mrgnInf.AvlBal = ctrlDataContext?.AvlBal.ToString();
                        mrgnInf.AcBa = ctrlDataContext?.DepAcBal.ToString();
                        // The term deposit sequence number is sent only when the control enables
                        // it; otherwise it is "".
                        mrgnInf.DepDepSeqNo = ctrlDataContext.TrmDepSeqNoIsEnable ? ctrlDataContext?.TrmDepSeqNo : "";
                        mrgnInf.FnMktFrzAmt = ctrlDataContext?.FrozenBal;
                        mrgnInf.FrzAmt = ctrlDataContext?.CnyBal.ToString();
                        // The conversion rate is forced to "1" when the currency code is "156";
                        // otherwise it is taken from the control.
                        mrgnInf.CnrtExRt = mrgnInf.CcyCd == "156" ? "1" : ctrlDataContext?.CnrtExRt;
                        plgDtlInf.mrgnInf = new List<MrgnInf>();
                        plgDtlInf.mrgnInf.Add(mrgnInf);
                        wrntInf.plgDtlInf.Add(plgDtlInf);
                    }
                }

                request.wrntInf = new List<WrntInf>();
                request.wrntInf.Add(wrntInf);
            }

            //询个价
            else
            {
                // In this branch the product class code comes from QueryPDCLCd instead of the
                // pDCLCd field.
                var pdclCd = QueryPDCLCd();
                request.PDCLCd = pdclCd;
                var wrntInf = new WrntInf();
                //明细中的字段
                wrntInf.InlQlfdFncPDExmptPctg = inlQlfdFncPDExmptPctg;
                // The risk exposure falls back to 0 when it cannot be converted. No deduction is
                // applied, so the deduction amount is "0".
                wrntInf.AfCvInlQlfdFncPlgPrc = Allemex.Core.Extension.DataConvert.Object2Decimal(RiskExposure, 0).ToString();
                wrntInf.DdcnExmptAfSPQFPlgAmt = "0";
                wrntInf.InlQlfdFncPlgCcyCd =riskExposureCcycd;
                var wrntCstPDInf = new WrntCstPDInf();
                // The customer group type is fixed to "01" here, whereas the bond branch uses
                // fnMktCstCLCd.
                wrntCstPDInf.CstMGrpTpCd = "01";
                wrntCstPDInf.PDCLCd =pdclCd;
                wrntInf.wrntCstPDInf = new List<WrntCstPDInf>();
                wrntInf.wrntCstPDInf.Add(wrntCstPDInf);
                var plgDtlInf = new PlgDtlInf();
                plgDtlInf.CltCgyCd = "15";
                // A single margin entry is built from MarginAccount and MarginAccGroup, with no
                // amounts. The deposit sequence number is included only when TrmDepSeqNoIsEnable
                // is true.
                var mrgnInf = new MrgnInf();
                mrgnInf.AccID = MarginAccount;//保证金账户
                mrgnInf.CcyCd = MarginAccGroup?.CcyCd;
                mrgnInf.MrgnCshExStCd = MarginAccGroup?.CshExCd;
                mrgnInf.DepDepSeqNo = TrmDepSeqNoIsEnable ? DepSeqNo : "";
                plgDtlInf.mrgnInf = new List<MrgnInf>();
                plgDtlInf.mrgnInf.Add(mrgnInf);
                wrntInf.plgDtlInf = new List<PlgDtlInf>();
                wrntInf.plgDtlInf.Add(plgDtlInf);
                request.wrntInf = new List<WrntInf>();
                request.wrntInf.Add(wrntInf);
                // The maximum loss tolerance is sent only in this branch.
                request.FrCltFxTnCstTlrnNVal = FrCltFxTnCstTlrnNVal;
            }

            return request;
        }

        /// <summary>
        /// 归档信息
        /// </summary>
        /// <returns></returns>
        private DocumentationInfo CreateDocumentInfo()
        {
            // Most codes are stored together with a display name looked up through ParamHandler.
            // TransactionMode, ProximalTermCd and RemoteTermCd hold only the looked-up names, not
            // the codes. StatCdNmDsc is built the same way as in CreateA0551EA10.
            var documentationInfo = new DocumentationInfo()
            {
                FnMkTnTpCd = FnMkTnTpCd,
                UnitType = UnitType,
                UnitTypeDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFXPrcDetrModCd, UnitType),
                PdOrdTpCd = PdOrdTpCd,
                PdOrdTpCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyPdOrdTpCd, PdOrdTpCd),
                ItemCategory = ItemCategory,
                ItemCategoryDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("132437", ItemCategory),
                CurrencyPair = CurrencyPair,
                FnMkTnDrcCd = FnMkTnDrcCd,
                FnMkTnDrcCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", FnMkTnDrcCd),
                CurrencyAccount1 = CurrencyAccount1,
                CurrencyAccount2 = CurrencyAccount2,
                AccountBalance1 = AccountBalance1,
                AccountBalance2 = AccountBalance2,
                FnMktSplLmt = fnMktSplLmt,
                AplyAmt = aplyAmt,
                StopLossPice = StopLossPice,
                StopEarningsPice = StopEarningsPice,
                CutoffTime = CutoffTime,
                CutoffTimeDesc = CutoffTimeDesc,
                StatCdNmDsc = StatisticalCode?.Substring(0, StatisticalCode.IndexOf("-")) + CorporateName.Split('-')[0],
                TransactionCode = TransactionCode,
                Purpose = Purpose,
                PurposeDesc = PurposeDesc,
                DetailedUse = DetailedUse,
                InstructionsNo = InstructionsNo,
                Abstract = Abstract,
                Remarks = Remarks,
                IsQuickSkip = IsQuickSkip,
                IntentionalPrice = IntentionalPrice,
                TransactionMode = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(
                    ParamKeys.KeyFxFwdTxnModCd, TransactionMode),
                ProximalTermCd =
                    TransactionMode == "2"
                        ? ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, ProximalTermCd)
                        : "",
                RemoteTermCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, RemoteTermCd),
                WrntOflnAgrmBTLNNUM = wrntOflnAgrmBTLNNUM, //线下协议
                FrCltFxTnCstTlrnNVal = FrCltFxTnCstTlrnNVal//最大亏损承受度	
            };

            // Dates are stored in the display form yyyy/MM/dd, and only those that have a value.
            if (SetlDt.HasValue)
            {
                documentationInfo.Sddt = SetlDt.Value.ToString("yyyy/MM/dd");
            }
            if (ProximalSetlDt.HasValue)
            {
                documentationInfo.ProximalSetlDt = ProximalSetlDt.Value.ToString("yyyy/MM/dd");
            }
            if (RemoteSetlDt.HasValue)
            {
                documentationInfo.RemoteSetlDt = RemoteSetlDt.Value.ToString("yyyy/MM/dd");
            }

            string bondAccId = "";
            // For unit type "10" the archived bond account is the margin account, and only when
            // the deposit account box is checked.
            if (UnitType == "10")
            {
                if (DepositAccountIsChecked)
                {
                    bondAccId = MarginAccount;
                }
            }
            else
            {
                // Other unit types list the ACCID of every bond control whose CnyBal is nonzero.
                // This filter differs from the FrozenBal test used when building the request.
                foreach (var item in BondAccountCtrlList)
                {
                    var ctrlDataContext = item.DataContext as BondAccountCtrlViewModel;
                    if (ctrlDataContext.CnyBal != 0)
                    {
                        bondAccId += ctrlDataContext.ACCID + "、";
                    }
                }
            }
            // Each id is followed by "、", so the trailing separator is trimmed: "A、B、" becomes
            // "A、B".
            bondAccId = bondAccId.Trim('、');
            documentationInfo.BondAccId = bondAccId;

            return documentationInfo;
        }

        /// <summary>
        /// 获取币种、货币金额
        /// </summary>
        /// <param name="lmt"></param>
        /// <returns></returns>
        public string GetLargeTransactionAmt(string lmt)
        {
            // An empty formatted result is returned unchanged, without a currency prefix.
            string resultStr = ForeignHelper.ForeignHelper.Instance.BalanceToFormat(lmt, "N2");
            if (!string.IsNullOrEmpty(resultStr))
            {
                // The prefix is the side of the pair that is not CNY: "CNY/JPY" gives "JPY "
                // before the amount, and "USD/CNY" gives "USD ". A pair that does not split into
                // exactly two parts gets no prefix.
                var arrcur = CurrencyPair.Split('/');
                if (arrcur.Length == 2)
                {
                    resultStr = (arrcur[0] == "CNY" ? arrcur[1] : arrcur[0]) + " " + resultStr;
                }
            }
            return resultStr;
        }

        /// <summary>
        /// 获取交易方向（人民币位于币种对后位时取页面选择的反向，位于前位时取页面选择的交易方向）
        /// </summary>
        /// <returns></returns>
        private string GetCurrencyFx()
        {
            string fnmkt = string.Empty;
            if (!string.IsNullOrEmpty(CurrencyPair))
            {
                // cny is the position of "CNY" in the trimmed pair: 0 when it leads, greater than
                // 0 when it follows, and -1 when it is absent.
                var cny = CurrencyPair.Trim().IndexOf("CNY");

                // With CNY second, for example "USD/CNY" at position 4, "01" and "02" are swapped.
                // Any other direction code gives "".
                if (cny > 0)
                {
                    if (FnMkTnDrcCd == "01")
                    {
                        fnmkt = "02";
                    }
                    else if (FnMkTnDrcCd == "02")
                    {
                        fnmkt = "01";
                    }
                }
                else if (cny == 0)
                {
                    // With CNY first the page direction is kept. A pair without CNY, or an empty
                    // pair, returns "".
                    fnmkt = FnMkTnDrcCd;
                }
            }
            return fnmkt;
        }

        /// <summary>
        /// 止盈价格合法性校验方法（含3254完成后跳转三方协议签署的合法性校验）
        /// </summary>
        /// <returns></returns>
        private bool CheckStopEarningPrice()
        {
            bool result = true;


            // Only a positive stop-profit price is checked; a null or zero price always passes.
            if (StopEarningsPice > 0 && StopEarningsPice.HasValue)
            {
                // For direction "01" the stop-profit price may not exceed frCltFxTnCstDstlPrc2.
                // For example, a reference of 7.10 with a stop price of 7.20 fails, while an equal
                // price passes. If the reference is null, the comparison is false and the check
                // passes.
                if (newFnMkTnDrcCd == "01")
                {
                    if (StopEarningsPice > frCltFxTnCstDstlPrc2 && StopEarningsPice.HasValue && frCltFxTnCstDstlPrc2.HasValue)
                    {
                        result = false;
                    }
                }
                // For direction "02" the rule is reversed: a stop-profit price below the reference
                // fails.
                if (newFnMkTnDrcCd == "02")
                {
                    if (StopEarningsPice < frCltFxTnCstDstlPrc2 && StopEarningsPice.HasValue && frCltFxTnCstDstlPrc2.HasValue)
                    {
                        result = false;
                    }
                }


            }
            return result;
        }

        /// <summary>
        /// 止损价格合法性校验方法（含3254完成后跳转三方协议签署的合法性校验）
        /// </summary>
        /// <returns></returns>
        private bool CheckStopLostPrice()
        {
            bool result = true;

            // Only a positive stop-loss price is checked; a null or zero price always passes.
            if (StopLossPice > 0 && StopLossPice.HasValue)
            {
                // The rules mirror CheckStopEarningPrice. Direction "01" fails when the stop-loss
                // is below frCltFxTnCstDstlPrc2; for example, a reference of 7.10 with a stop of
                // 7.00 fails. A null reference passes.
                if (newFnMkTnDrcCd == "01")
                {

                    if (StopLossPice < frCltFxTnCstDstlPrc2 && StopLossPice.HasValue && frCltFxTnCstDstlPrc2.HasValue)
                    {
                        result = false;
                    }
                }

                // For direction "02" a stop-loss above the reference price fails.
                if (newFnMkTnDrcCd == "02")
                {

                    if (StopLossPice > frCltFxTnCstDstlPrc2 && StopLossPice.HasValue && frCltFxTnCstDstlPrc2.HasValue)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }
    }
}
