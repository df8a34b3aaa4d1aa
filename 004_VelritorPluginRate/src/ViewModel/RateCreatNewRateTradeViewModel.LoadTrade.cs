/*
 * Copies a loaded trade record (CurTradeInfo) into the editable properties of the rate-trade
 * creation view model. Codes in the record are matched against the parameter lists by ParVal or
 * ParmNm, and amounts, rates and dates are turned into display strings. When a record field is
 * null, most properties keep their current value rather than being cleared. The leg fields are
 * filled so that the Left properties always hold the fixed leg and the Right properties the
 * floating leg. A few change actions (currency, amortisation, cash-flow reload) are then called so
 * that dependent state follows the loaded values.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Extension;
using Velritor.Plugin.Rate.Enums;
using Velritor.Plugin.Rate.Model;

namespace Velritor.Plugin.Rate.ViewModel
{
    public partial class RateCreatNewRateTradeViewModel : BasePanelItemViewModel
    {
        #region 方法

        private void SetCurTradeInfo()
        {
            IsCanSubmit = true;
            // Exposure is shown only for a trade that is not IsSmBsn and whose HdgMtdCd is not
            // "01"; old exposure results are cleared either way.
            IsShowExposure = !IsSmBsn && CurTradeInfo.HdgMtdCd != "01";
            ClearExposureResult();
            IsAutoCFGenMtd = CurTradeInfo.CFGenMtdCd == "04";
            var priceFormat = "{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}";
            IsGoBackTrade = CurTradeInfo.CurrentFnMktAprvStCd == "26";
            // With no left direction stored, the entry named "本方支付" is the default; a stored name
            // with no match in the list yields null.
            TradeDirectLeft = CurTradeInfo.TradeDirectLeft == null ? TradeDirectLst.FirstOrDefault(n => n.ParmNm == "本方支付") : TradeDirectLst.FirstOrDefault(n => n.ParmNm == CurTradeInfo.TradeDirectLeft);
            BOPNmlPnAmt = !CurTradeInfo.BOPNmlPnAmt.HasValue ? BOPNmlPnAmt : CurTradeInfo.BOPNmlPnAmt.SafeToString();
            //通过能设置的小数位数，来判断格式化数据
            var f = RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, DataConvert.Object2Decimal(BOPNmlPnAmt));
            // The format uses the currency's AgrmRsrvSnBit as the digit count: with 2 it becomes
            // "{0:N2}", so a helper result of 1234567.5 displays as "1,234,567.50" under an en-US
            // culture.
            BOPNmlPnAmt = string.Format(priceFormat, f);
            NmlPnpCcyCd = CurTradeInfo.NmlPnpCcyCd == null ? NmlPnpCcyCd : NmlPnpCcyCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.NmlPnpCcyCd);
            // The currency change action runs only for hedge method "01" when the trade has no
            // FnMktInsnID yet.
            if (CurTradeInfo.HdgMtdCd == "01" && string.IsNullOrEmpty(CurTradeInfo.FnMktInsnID))
            {
                OnNmlPnpCcyCdChangeAction();
            }
            if (CurTradeInfo.AmrzInd != null)
            {
                AmrzInd = AmrzIndLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.AmrzInd);
                OnAmrzIndChangeAction();
                if (CurTradeInfo.AmrzInd == "1")
                {
                    AmrzTpCd = AmrzTpCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.AmrzTpCd);
                    IsShowAmrzPnAmt = AmrzTpCd.ParVal == "03";
                    AmrzPnAmt = CurTradeInfo.AmrzPnAmt.SafeToString();
                    // The stored fraction is shown multiplied by 100, so 0.25 is shown as 25.
                    AmrzPnpPctg = !CurTradeInfo.AmrzPnpPctg.HasValue ? "" : (CurTradeInfo.AmrzPnpPctg.Object2Decimal() * 100).SafeToString();
                }
            }
            ValDtX = "";
            ExDatX = "";
            // Both display strings are cleared first; each date is replaced only when the record
            // carries one.
            ValDt = !CurTradeInfo.ValDt.HasValue ? ValDt : CurTradeInfo.ValDt.Convert2DateTime();
            ExDat = !CurTradeInfo.CptlTxnExDat.HasValue ? ExDat : CurTradeInfo.CptlTxnExDat.Convert2DateTime();
            StubLoCd = CurTradeInfo.StubLoCd == null ? StubLoCd : StubLoCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.StubLoCd);
            FnMkTnEnqyMtdCd = CurTradeInfo.FnMkTnEnqyMtdCd == null ? FnMkTnEnqyMtdCd : FnMkTnEnqyMtdCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.FnMkTnEnqyMtdCd);
            FnMktClntEndTxnModCd = CurTradeInfo.FnMktClntEndTxnModCd == null ? FnMktClntEndTxnModCd : FnMktClntEndTxnModCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.FnMktClntEndTxnModCd);
            FnMktClntEdEBADtMtdCd = FnMktClntEdEBADtMtdCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.FnMktClntEdEBADtMtdCd);
            if (CurTradeInfo.AccInfInsnGRP != null && CurTradeInfo.AccInfInsnGRP.Count > 0)
            {
                // Only the first account entry of the trade is used; if no AccID in AccInfInsnLst
                // matches, the selection becomes null.
                SelectedAccInfInsn = AccInfInsnLst.FirstOrDefault(n => n.AccID == CurTradeInfo.AccInfInsnGRP[0].AccID);
            }
            else
            {
                SelectedAccInfInsn = null;
            }

            IsAutoCFGenMtd = CurTradeInfo.CFGenMtdCd != "03";
            // Which side carries the float name picks the layout: neither side means fixed-only
            // (only FixIR is set, other leg fields keep their values); an empty pay-side name
            // means pay is fixed and draw is floating; otherwise draw is fixed and pay is
            // floating.
            if (string.IsNullOrEmpty(CurTradeInfo.PySdFtIRNm) && string.IsNullOrEmpty(CurTradeInfo.DrwSdFtIRNm))
            {
                FixIR = (CurTradeInfo.PySdFixIR.Object2Decimal() * 100).SafeToString();
            }
            else if (string.IsNullOrEmpty(CurTradeInfo.PySdFtIRNm))
            {
                FixIR = (CurTradeInfo.PySdFixIR.Object2Decimal() * 100).SafeToString();
                if (FtIRNmLst != null && FtIRNmLst.Count > 0)
                {
                    FtIRNm = FtIRNmLst.FirstOrDefault(n => n.ParmNm == CurTradeInfo.DrwSdFtIRNm);
                }
                // The margin is stored as a fraction and shown multiplied by 10000, so 0.0015
                // becomes 15.0000 before trimming.
                AcMns = (CurTradeInfo.DrwSdAcMns.Object2Decimal() * 10000).SafeToString();
                IntArRlCdLeft = IntArRlCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntArRlCd);
                IntArRlCdRight = IntArRlCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntArRlCd);
                IntArDyExDyAdjInLeft = IntArDyExDyAdjInLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntArDyExDyAdjIn);
                IntArDyExDyAdjInRight = IntArDyExDyAdjInLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntArDyExDyAdjIn);
                IntClMtdCdLeft = IntClMtdCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntClMtdCd);
                IntClMtdCdRight = IntClMtdCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntClMtdCd);
                RsetFrqCd = RsetFrqCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdRsetFrqCd);
                RsetDlayDys = CurTradeInfo.DrwSdRsetDlayDys;
                PyFrqCdLeft = PyFrqCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntPyFrqCd);
                PyFrqCdRight = PyFrqCdRightLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntPyFrqCd);
                PyHolRlCd = PyHolRlCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdPyHolRlCd);
            }
            else
            {
                FixIR = (CurTradeInfo.DrwSdFixIR.Object2Decimal() * 100).SafeToString();
                if (FtIRNmLst != null && FtIRNmLst.Count > 0)
                {
                    FtIRNm = FtIRNmLst.FirstOrDefault(n => n.ParmNm == CurTradeInfo.PySdFtIRNm);
                }
                AcMns = (CurTradeInfo.PySdAcMns.Object2Decimal() * 10000).SafeToString();
                // Sides are swapped relative to the previous branch so Left still receives the
                // fixed (draw-side) leg and Right the floating (pay-side) leg.
                IntArRlCdLeft = IntArRlCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntArRlCd);
                IntArRlCdRight = IntArRlCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntArRlCd);
                IntArDyExDyAdjInLeft = IntArDyExDyAdjInLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntArDyExDyAdjIn);
                IntArDyExDyAdjInRight = IntArDyExDyAdjInLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntArDyExDyAdjIn);
                IntClMtdCdLeft = IntClMtdCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntClMtdCd);
                IntClMtdCdRight = IntClMtdCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntClMtdCd);
                RsetFrqCd = RsetFrqCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdRsetFrqCd);
                RsetDlayDys = CurTradeInfo.PySdRsetDlayDys;
                PyFrqCdLeft = PyFrqCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdIntPyFrqCd);
                PyFrqCdRight = PyFrqCdRightLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.PySdIntPyFrqCd);
                PyHolRlCd = PyHolRlCdLst.FirstOrDefault(n => n.ParVal == CurTradeInfo.DrwSdPyHolRlCd);
            }
            // Trailing zeros and a bare point are removed: "3.2500" becomes "3.25" and "5.00"
            // becomes "5". The Contains check keeps whole numbers such as "100" from losing their
            // zeros.
            FixIR = FixIR.Contains(".") ? FixIR.TrimEnd('0').TrimEnd('.') : FixIR;
            AcMns = AcMns.Contains(".") ? AcMns.TrimEnd('0').TrimEnd('.') : AcMns;

            // Both calendar selections are cleared only when the trade has calendar entries;
            // otherwise the earlier selections stay.
            if (CurTradeInfo.WkCldInsnGRP != null && CurTradeInfo.WkCldInsnGRP.Count > 0)
            {
                SelectedDrvtWkCldIDLst.Clear();
                SelFtIRDrvtWkCldIDLst.Clear();
                // Use type "02" entries with PySdDrwSdInd "1" go to the main calendar list, and
                // use type "01" entries go to the floating-rate calendar list; both are resolved
                // through the parameter source "124679".
                CurTradeInfo.WkCldInsnGRP.FindAll(n => n.DrvtWkCldUseTpCd == "02" && n.PySdDrwSdInd == "1").ForEach(p =>
                {
                    SelectedDrvtWkCldIDLst.Add(ParamHandler.Instance.GetParamBySrcEntIdAndVal("124679", p.DrvtWkCldID));
                });
                CurTradeInfo.WkCldInsnGRP.FindAll(n => n.DrvtWkCldUseTpCd == "01").ForEach(p =>
                {
                    SelFtIRDrvtWkCldIDLst.Add(ParamHandler.Instance.GetParamBySrcEntIdAndVal("124679", p.DrvtWkCldID));
                });
            }

            // Only the first expense entry is used for cost direction, amount and delay days.
            if (CurTradeInfo.EpsInsnGRP != null && CurTradeInfo.EpsInsnGRP.Count > 0)
            {
                priceFormat = "{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}";
                CostDrcCd = ParamHandler.Instance.GetParamBySrcEntIdAndVal("114296", CurTradeInfo.EpsInsnGRP[0].CostDrcCd);
                var p = RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, DataConvert.Object2Decimal(CurTradeInfo.EpsInsnGRP[0].EpnsAmt));
                EpnsAmt = string.Format(priceFormat, p);
                DlayDys = CurTradeInfo.EpsInsnGRP[0].DlayDys;
            }
            // With no stored cash flows the list starts empty and the reload action is called to
            // fill it; otherwise the stored items are copied into a new observable collection.
            if (CurTradeInfo.CashFlowLst == null)
            {
                CashFlowLst = new ObservableCollection<CashFlowModel>();
                OnReLoadCashFlowLstAction();
            }
            else
            {
                CashFlowLst = new ObservableCollection<CashFlowModel>(CurTradeInfo.CashFlowLst);
            }
            IsNeedPropertyChange = false;
            IsNeedPropertyChange = true;
            if ((CurTradeInfo.InSNDRVTINTSETGRP?.Count ?? 0) > 0)
            {
                // A direction of "本方收取" maps to the Receive code and any other value to Pay, so
                // the left and right settings are matched by their ZonGrdTpCd.
                var leftCode = CurTradeInfo.TradeDirectLeft == "本方收取"
                    ? ZonGrdTpCdEnum.Receive.IntToString()
                    : ZonGrdTpCdEnum.Pay.IntToString();
                var rightCode = CurTradeInfo.TradeDirectRight == "本方收取"
                    ? ZonGrdTpCdEnum.Receive.IntToString()
                    : ZonGrdTpCdEnum.Pay.IntToString();
                
                // If both directions map to the same code, the fixed and floating settings receive
                // the same first matching entry.
                FixedRateSettingMdl =
                    CurTradeInfo.InSNDRVTINTSETGRP.Where(p => p.ZonGrdTpCd == leftCode).FirstOrDefault();
                FloatRateSettingMdl =
                    CurTradeInfo.InSNDRVTINTSETGRP.Where(p => p.ZonGrdTpCd == rightCode).FirstOrDefault();
                if (FloatRateSettingMdl != null)
                {
                    // The reset holiday calendar comes from the first use type "01" calendar entry
                    // and is null when there is none.
                    FloatRateSettingMdl.ResetHoliday = CurTradeInfo.WkCldInsnGRP
                        ?.FirstOrDefault(p => p.DrvtWkCldUseTpCd == "01")?.DrvtWkCldID;
                }
            }
        }

        #endregion
    }
}
