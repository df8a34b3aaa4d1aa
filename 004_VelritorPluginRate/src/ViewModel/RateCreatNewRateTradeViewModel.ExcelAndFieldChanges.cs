/*
 * Handles Excel import and export of a rate trade's cash-flow schedule and the cascade of field
 * changes on the new-trade form. Import reads a schedule through RateTradeBiz and installs it as
 * CashFlowLst while IsNeedPropertyChange is off. From that schedule it sets the amortization
 * choice, the dates and the notional. Export writes the current rows to a chosen file. The change
 * handlers keep paired fields consistent: the two trade directions stay opposite, and ValDt and
 * ExDat follow their offset and unit inputs. A currency change reformats amounts, reselects the
 * floating rate and working-day calendars from JSON rule dictionaries, then refreshes the calendar
 * text and the accounts.
 */
using System.Linq;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Extension;
using Allemex.Core.Utils.Json;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Velritor.Frame.CommonControl;

namespace Velritor.Plugin.Rate.ViewModel
{
    public partial class RateCreatNewRateTradeViewModel : BasePanelItemViewModel
    {
        #region  字段

        /// <summary>
        /// Starts true and is cleared only inside OnImportExeclAction, whose finally block sets it
        /// back.
        /// </summary>
        private bool IsNeedPropertyChange = true;
        #endregion

        #region 动作

        private void OnImportExeclAction()
        {
            // Turns off property-change handling while imported values are written, so the
            // cascading handlers do not rebuild the schedule being loaded; it is set back on
            // every path when the method leaves.
            IsNeedPropertyChange = false;
            try
            {
            var dialog = new OpenFileDialog();
            var DefaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            dialog.InitialDirectory = DefaultPath;
            dialog.Filter = "(*.xls)|*.xls|(*.xlsx)|*.xlsx";
            // Cancelling the dialog returns here; IsNeedPropertyChange is still set back on exit.
            if (dialog.ShowDialog() != true) { return; }
            // Clears the previous calculation result before any new schedule arrives; a cancelled
            // dialog returns before this, so a cancel keeps the old result.
            CalculateFixIR = "";
            CalculateDateTime = "";
            FileName = dialog.FileName;
            // FtIRNm must already be selected, because its ParmNm is passed to the import.
            var cashFlowLst = RateTradeBiz.ImportCashFlowFromExcel(FileName, FtIRNm.ParmNm);
            if (cashFlowLst != null && cashFlowLst.Count > 0)
            {
                var amt = cashFlowLst[0].Amount;
                // Finds the first row whose Amount differs from row 0. For amounts 100, 100, 80 it
                // returns the third row, so amortization is switched on by amount; equal amounts
                // throughout select the 否 entry instead.
                var unySnAmt = cashFlowLst.FirstOrDefault(n => n.Amount != amt);
                if (unySnAmt != null)
                {
                    AmrzInd = AmrzIndLst.FirstOrDefault(n => n.ParmNm == "是");
                    AmrzTpCd = AmrzTpCdLst.FirstOrDefault(n => n.ParmNm == "按金额");
                    AmrzPnAmt = "";
                }
                else
                {
                    AmrzInd = AmrzIndLst.FirstOrDefault(n => n.ParmNm == "否");
                }
                // Both handlers run after AmrzInd and AmrzTpCd are set, so the visible
                // amortization fields and the reloaded schedule match the imported data.
                OnAmrzIndChangeAction();
                OnAmrzTpCdChangeAction();
                // Clears the offset inputs first, so the dates below come straight from the file
                // rather than from an offset.
                ValDtX = "";
                ExDatX = "";
                ValDt = cashFlowLst[0].ValDate;
                // Takes the maturity from the last row, so the rows are expected in date order.
                ExDat = cashFlowLst[cashFlowLst.Count - 1].ExDate;
                // Builds a numeric format from the currency's digit count. With AgrmRsrvSnBit 2
                // the format is "{0:N2}", and 1234567.5 shows as 1,234,567.50 under a culture that
                // groups with commas.
                string strFormat = "{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}";
                BOPNmlPnAmt = string.Format(strFormat, amt);
                // Clears IsAutoCFGenMtd, since the imported rows now make up the schedule.
                IsAutoCFGenMtd = false;
                CashFlowLst = new ObservableCollection<CashFlowModel>(cashFlowLst);
            }
            else
            {
                ConfirmMessageBox.Show("导入数据失败！");
            }
            // Runs after both a successful and a failed import, though not after a cancelled
            // dialog.
            ClearExposureResult();
            }
            finally
            {
                IsNeedPropertyChange = true;
            }
        }

        #endregion

        #region 导出现金流计算模版icommond  ExportExeclTemplateCommand

        public ICommand ExportExeclTemplateCommand
        {
            get { return exportExeclTemplateCommand ?? (exportExeclTemplateCommand = new RelayCommand(OnExportExeclTemplateAction)); }
        }

        /// <summary>
        /// 模板下载
        /// </summary>
        private void OnExportExeclTemplateAction()
        {
            var dialog = new SaveFileDialog();
            // The default name ends in a 14-digit local timestamp, so repeated exports get
            // distinct names.
            dialog.FileName = string.Format(@"利率现金流{0}.xls", DateTime.Now.ToString("yyyyMMddHHmmss"));
            dialog.Filter = "(*.xls)|*.xls|(*.xlsx)|*.xlsx";
            var DefaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            dialog.InitialDirectory = DefaultPath;
            if (dialog.ShowDialog() != true) { return; }
            FileName = dialog.FileName;
            // Exports the rows currently in CashFlowLst, so the template carries whatever schedule
            // is on screen.
            if (RateTradeBiz.ExportCashFlowExcel(CashFlowLst.ToList(), FileName))
            {
                ConfirmMessageBox.Show("导出模板成功！");
            }
            else
            {
                ConfirmMessageBox.Show("导出模板失败！");
            }
        }
        #endregion

        #region 交易方向ComboBoxSelectionChanged 左/右事件TradeDirectChangedAction 名义本位现金流计算方式NmlPnpCcyCd

        /// <summary>
        /// 左面交易方向选择变化
        /// </summary>
        private void OnTradeDirectLeftChangeAction()
        {
            // Picks the first direction whose ParVal differs from the left one; with a two-entry
            // list that is the other entry, and First throws if no such entry exists.
            TradeDirectRight = TradeDirectLst.First(n => n.ParVal != TradeDirectLeft.ParVal);
            OnTradeDirectChangedAction();
        }

        private void OnTradeDirectRightChangeAction()
        {
            TradeDirectLeft = TradeDirectLst.First(n => n.ParVal != TradeDirectRight.ParVal);
            OnTradeDirectChangedAction();
            OnReLoadCashFlowLstAction();
        }

        /// <summary>
        /// 主名币种选择变化
        /// </summary>
        private void OnNmlPnpCcyCdChangeAction()
        {
            if (NmlPnpCcyCd == null) { return; }
            // Every amount reformat below and the import's format rely on CurCurrencyInfo, which
            // is replaced on each currency change.
            CurCurrencyInfo = RateTradeBiz.GetSelectedCurrencyInfo(NmlPnpCcyCd.ParVal);
            var lst = new List<Param>();
            if (CurCurrencyInfo != null)
            {
                string strFormat = "{0:N" + CurCurrencyInfo.AgrmRsrvSnBit + "}";
                if (!string.IsNullOrEmpty(BOPNmlPnAmt))
                {
                    // Each of the three non-empty amount strings is parsed, adjusted by
                    // RateTradeBiz for the currency, and rewritten with the currency's decimal
                    // digits.
                    var tempValue = RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, BOPNmlPnAmt.Object2Decimal());
                    BOPNmlPnAmt = string.Format(strFormat, tempValue);
                }
                if (!string.IsNullOrEmpty(EpnsAmt))
                {
                    var tempValue = RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, EpnsAmt.Object2Decimal());
                    EpnsAmt = string.Format(strFormat, tempValue);
                }
                if (!string.IsNullOrEmpty(AmrzPnAmt))
                {
                    var tempValue = RateTradeBiz.FormatBOPNmlPnAmtByNmlPnpCcyCd(CurCurrencyInfo, AmrzPnAmt.Object2Decimal());
                    AmrzPnAmt = string.Format(strFormat, tempValue);
                }
            }
            // Keeps only floating rates whose name contains the currency's English code and falls
            // back to the full list when none match; a 3M entry is the default, and FtIRNm is null
            // if none exists.
            lst = FtIRNmAllLst.FindAll(n => n.ParmNm.Contains(NmlPnpCcyCd.ParmEngNm));
            if (lst != null && lst.Count > 0)
            {
                FtIRNmLst = new ObservableCollection<Param>(lst);
            }
            else
            {
                FtIRNmLst = new ObservableCollection<Param>(FtIRNmAllLst);
            }
            FtIRNm = FtIRNmLst.FirstOrDefault(n => n.ParmNm.Contains("3M"));
            SelectedDrvtWkCldIDLst = new ObservableCollection<object>();
            // The new-rate rules apply only outside IsSmBsn and for rate types listed in
            // RateTypeListForNewRate.
            if (!IsSmBsn && RateTypeListForNewRate.Contains(CurTradeInfo.RateTypeCode))
            {
                var jsonStr = CcyNewRateDic.GetDictionaryValue(NmlPnpCcyCd.ParmEngNm);
                if (!string.IsNullOrEmpty(jsonStr))
                {
                    var ruledic = JsonUtil.Deserialize<Dictionary<string, string>>(jsonStr);
                    foreach (var kv in DrvtWkCldIDLst)
                    {
                        // The rule JSON must hold the keys #1 and #3, or the indexer throws.
                        // Calendars are chosen by substring match of their ParmNm in the #1 value.
                        if (ruledic["#1"].Contains(kv.ParmNm))
                        {
                            SelectedDrvtWkCldIDLst.Add(kv);
                        }
                    }
                    // Overrides the 3M default with the #3 rate; a name not in FtIRNmLst leaves
                    // FtIRNm null.
                    FtIRNm = FtIRNmLst.FirstOrDefault(n => n.ParmNm == ruledic["#3"]);
                }
            }
            else
            {
                var ccyjsonStr = CcyDic.GetDictionaryValue(NmlPnpCcyCd.ParmEngNm);
                if (!string.IsNullOrEmpty(ccyjsonStr))
                {
                    var ruledic = JsonUtil.Deserialize<Dictionary<string, string>>(ccyjsonStr);
                    foreach (var kv in ruledic)
                    {
                        //处理工作日码
                        if (kv.Key == "#1")
                        {
                            foreach (var item in DrvtWkCldIDLst)
                            {
                                if (kv.Value.Contains(item.ParmNm))
                                {
                                    SelectedDrvtWkCldIDLst.Add(item);
                                }
                            }
                        }
                        //处理浮点码
                        if (kv.Key == "#2" && IsSmBsn)
                        {
                            FtIRNm = FtIRNmLst.FirstOrDefault(n => n.ParmNm == kv.Value);
                        }
                        if (kv.Key == "#3" && !IsSmBsn)
                        {
                            FtIRNm = FtIRNmLst.FirstOrDefault(n => n.ParmNm == kv.Value);
                            // For CNY, a trade INTRTSCHDLCD found in SpecialMappingForCny replaces
                            // the #3 rate with the mapped name.
                            if (!string.IsNullOrWhiteSpace(CurTradeInfo.INTRTSCHDLCD) && NmlPnpCcyCd.ParmEngNm == "CNY" && SpecialMappingForCny.Keys.Contains(CurTradeInfo.INTRTSCHDLCD))
                            {
                                FtIRNm = FtIRNmLst.FirstOrDefault(n => n.ParmNm == SpecialMappingForCny[CurTradeInfo.INTRTSCHDLCD]);
                            }
                        }
                    }
                }
            }
            // Runs after FtIRNm and the calendar selection are final, so the dependent handlers
            // see the new values.
            OnFtIRNmChangeAction();
            OnSelectedDrvtWkCldIDLstChangeAction();
            ReflashAccInfLst();//刷新账户信息
        }

        /// <summary>
        /// 刷新账户信息
        /// </summary>
        private void ReflashAccInfLst()
        {
            if (NmlPnpCcyCd == null) { return; }
            // With CurrencyAccountLst null or empty, AccInfInsnLst keeps its previous contents;
            // otherwise it is replaced by settlement accounts in the selected currency, or an
            // empty list.
            if (CurrencyAccountLst != null && CurrencyAccountLst.Count > 0)
            {
                //账户信息列表先只加载结算账户
                var lst = SettlementAccountLst.FindAll(n => n.CcyCd == NmlPnpCcyCd.ParVal);
                if (lst != null && lst.Count > 0)
                {
                    AccInfInsnLst = new ObservableCollection<CurrencyAccountModel>(lst);
                }
                else
                {
                    AccInfInsnLst = new ObservableCollection<CurrencyAccountModel>();
                }
            }
        }

        #endregion

        #region 摊销 摊销ComboBoxSelectionChanged 摊销方式ComboBoxSelectionChanged

        private void OnAmrzIndChangeAction()
        {
            // The amortization fields show only for ParVal 1, and the schedule is rebuilt either
            // way.
            IsShowAmrz = AmrzInd.ParVal == "1";
            OnReLoadCashFlowLstAction();
        }

        public ICommand AmrzTpCdChangeCommond
        {
            get { return amrzTpCdChangeCommond ?? (amrzTpCdChangeCommond = new RelayCommand(OnAmrzTpCdChangeAction)); }
        }

        private void OnAmrzTpCdChangeAction()
        {
            // Type 03 shows the amount field and hides the percentage; the hidden field is cleared
            // so a stale value cannot feed the reloaded schedule.
            IsShowAmrzPnAmt = AmrzTpCd.ParVal == "03";
            IsShowAmrzPnpPctg = !IsShowAmrzPnAmt;
            if (IsShowAmrzPnAmt)
            {
                AmrzPnpPctg = "";
            }
            else
            {
                AmrzPnAmt = "";
            }
            OnReLoadCashFlowLstAction();
        }

        #endregion

        #region 名义起始日

        private void OnValDtXChangeAction()
        {
            int tempValue = ValDtX.Object2Int();
            // Negative offsets and a missing unit leave ValDt unchanged. A unit other than D, M or
            // Y also changes nothing. Months clamp at month end: 31 January plus 1 M gives the
            // last day of February.
            if (tempValue >= 0 && ValDtXUnit != null)
            {
                switch (ValDtXUnit.ParmNm)
                {
                    case "D":
                        ValDt = CurBusinessDate.AddDays(tempValue);//名义起始日
                        break;
                    case "M":
                        ValDt = CurBusinessDate.AddMonths(tempValue);
                        break;
                    case "Y":
                        ValDt = CurBusinessDate.AddYears(tempValue);
                        break;
                }
            }
            // The maturity is recomputed from the new start date, so an offset-based ExDat follows
            // it.
            OnExDatXChangeAction();
        }

        private void OnValDtChangedAction()
        {
            // A directly edited start date no longer matches the offset, so the offset is cleared;
            // the maturity offset still applies from the new date.
            ValDtX = "";
            OnExDatXChangeAction();
        }

        private void OnExDatXChangeAction()
        {
            int tempValue = ExDatX.Object2Int();
            // ExDat is measured from ValDt, not from CurBusinessDate. For ValDt on the 10th with
            // ExDatX 3 and unit D, ExDat is the 13th.
            if (tempValue < 0) { return; }
            if (ExDatXUnit == null) { return; }
            switch (ExDatXUnit.ParmNm)
            {
                case "D":
                    ExDat = ValDt.AddDays(tempValue);//名义到期日
                    break;
                case "M":
                    ExDat = ValDt.AddMonths(tempValue);
                    break;
                case "Y":
                    ExDat = ValDt.AddYears(tempValue);
                    break;
            }
        }

        private void OnExDatChangedAction()
        {
            // A directly edited maturity drops its offset, so later start-date changes leave ExDat
            // alone.
            ExDatX = "";
        }


        /// <summary>
        /// 非常规到期日推算方式变化
        /// </summary>
        private void OnFnMktClntEndTxnModCdChangedAction()
        {
            // The dependent method field can be edited only when FnMktClntEndTxnModCd has ParVal
            // 02.
            IsEnableFnMktClntEdEBADtMtdCd = FnMktClntEndTxnModCd.ParVal == "02";
        }

        #endregion

        #region 工作日码

        /// <summary>
        /// 工作日码选择变化
        /// </summary>
        private void OnSelectedDrvtWkCldIDLstChangeAction()
        {
            // Rebuilds the display text from scratch in selection order, joining names with " / ":
            // A and B give "A / B", and an empty selection gives an empty string.
            SelectedDrvtWkCldIDLstStr = "";
            if (SelectedDrvtWkCldIDLst != null && SelectedDrvtWkCldIDLst.Count > 0)
            {
                foreach (Param item in SelectedDrvtWkCldIDLst)
                {
                    if (string.IsNullOrEmpty(SelectedDrvtWkCldIDLstStr))
                    {
                        SelectedDrvtWkCldIDLstStr = item.ParmNm;
                    }
                    else
                    {
                        SelectedDrvtWkCldIDLstStr = SelectedDrvtWkCldIDLstStr + " / " + item.ParmNm;
                    }
                }
            }
        }
       
        #endregion
    }
}
