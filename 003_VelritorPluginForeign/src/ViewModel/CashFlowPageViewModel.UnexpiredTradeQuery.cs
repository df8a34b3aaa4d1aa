/*
 * Merges the trades returned by the A0551Z005 query into three grids on the cash flow page:
 * forwards, PdWt trades and PdWt portfolios. SetZ005Db2View first collects the currencies of the
 * current cash flow rows. For each response group it drops the existing rows that carry an
 * agreement ID, then adds only incoming rows whose base currency is in that set and whose date is
 * after fnMkTnDateDt, each flagged IsTeltevanData. Portfolio rows are then numbered and split into
 * head and leg rows, and each grid's select-all switch turns on only when that grid has rows.
 */
namespace Velritor.Plugin.Foreign.ViewModel
{
    using System;
    using System.Linq;
    using System.Windows.Input;
    using System.Windows;
    using Allemex.Common.UIFrame.TabPanel;
    using Model;
    using Allemex.Communication.VO;
    using Allemex.Communication.VO.P8.A0551Z005;
    using Allemex.Core;
    using Allemex.Core.Extension;
    using Allemex.Communication.VO.P8.A0551Z004;
    using System.Collections.ObjectModel;
    using System.Linq.Expressions;
    using GalaSoft.MvvmLight.Command;

    /// <summary>
    /// 现金流页面
    /// </summary>
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 设置Z005认购界面
        /// </summary>
        private void SetZ005Db2View(ResponseA0551Z005 response)
        {
            // Builds a comma-joined list of the English currency codes used by CashFlowList, so
            // rows in two currencies give "USD,EUR,". The Contains check is a substring test on
            // this text, which keeps each code from being appended twice.
            var LastCCY = "";

            foreach (var item in CashFlowList)
            {
                var CCY = CurrencyList.FirstOrDefault(n => n.CcyCd == item.OrigCcyCd).CcyEngCd;
                if (!LastCCY.Contains(CCY))
                {
                    LastCCY += CCY + ",";
                }
            }

            // The forward grid is changed only when the response has forward rows; otherwise its
            // rows and its select-all flag keep their current values.
            if (response.FwdTxnGroup != null && response.FwdTxnGroup.Count > 0)
            {
                if (FwdTxnGrpList == null)
                {
                    FwdTxnGrpList = new ObservableCollection<FwdTxnGrpModel>();
                }

                // Rows that already hold an FrCltFnMkTnARID are removed and the collection is
                // replaced rather than edited in place, so repeating the query does not stack up
                // response rows that carry an ID.
                var FwdTxnGrpLists = FwdTxnGrpList.ToList();
                FwdTxnGrpLists.RemoveAll(n => !string.IsNullOrEmpty(n.FrCltFnMkTnARID));
                FwdTxnGrpList = new ObservableCollection<FwdTxnGrpModel>(FwdTxnGrpLists);

                foreach (var data in response.FwdTxnGroup)
                {
                    if (string.IsNullOrEmpty(data.CcyPairEngShtNm)) continue;

                    // Only the part before '/' is matched, so for a pair such as USD/CNY the trade
                    // is kept when USD appears among the cash flow currencies.
                    var ccypair = data.CcyPairEngShtNm.Split('/');
                    if (!LastCCY.Contains(ccypair[0])) continue;

                    // Dates are parsed as yyyyMMdd. A value that does not parse gives null and the
                    // row is skipped, as is any trade dated on or before fnMkTnDateDt, so only
                    // unexpired trades are added.
                    var date = data.DstlDlvDt.ToNullableDateTime("yyyyMMdd");
                    if (date == null || date <= fnMkTnDateDt) continue;

                    var model = new FwdTxnGrpModel
                    {
                        IsTeltevanData = true,
                        CstID = data.CstID,
                        FrCltFnMkTnARID = data.FrCltFnMkTnARID,
                        CcyPairEngShtNm = data.CcyPairEngShtNm,
                        FnMktBsnTpCd = data.FnMktBsnTpCd,
                        FnMkTnDrcCd = data.FnMkTnDrcCd,
                        TXNDT = data.TXNDT.ToNullableDateTime("yyyyMMdd"),
                        NrEndDlvDt = data.NrEndDlvDt.ToNullableDateTime("yyyyMMdd"),
                        DstlDlvDt = date,
                        ExgSetlFrnCyAmt = data.ExgSetlFrnCyAmt,
                        SpotPrc = data.SpotPrc,
                        FrCltFxTnCstSwpPtNum = data.FrCltFxTnCstSwpPtNum,
                        FwdPrc = data.FwdPrc
                    };

                    FwdTxnGrpList.Add(model);
                }
                // Enables select-all only when the rebuilt collection holds at least one row.
                ChkAllFwdTxnIsEnable = FwdTxnGrpList != null && FwdTxnGrpList.Count() > 0;
            }


            if (response.PdWtTxnGroup != null && response.PdWtTxnGroup.Count > 0)
            {
                #region GFSR提前终止协议书 未生效的汇率障碍性期权
                // Same replacement as for forwards, keyed on OTCPrWgtARID.
                var pdWtTrans = PdWtTxnGrpList.ToList();
                pdWtTrans.RemoveAll(n => !string.IsNullOrEmpty(n.OTCPrWgtARID));
                PdWtTxnGrpList = new ObservableCollection<PdWtTxnGrpModel>(pdWtTrans);

                foreach (var data in response.PdWtTxnGroup)
                {
                    if (string.IsNullOrEmpty(data.CcyPairEngShtNm)) continue;

                    var ccypair = data.CcyPairEngShtNm.Split('/');
                    if (!LastCCY.Contains(ccypair[0])) continue;

                    var date = data.PrdWgtExpDt.ToNullableDateTime("yyyyMMdd");
                    if (date == null || date <= fnMkTnDateDt) continue;

                    var model = new PdWtTxnGrpModel
                    {
                        IsTeltevanData = true,
                        CstID = data.CstID,
                        OTCPrWgtARID = data.OTCPrWgtARID,
                        PdWtPrtflCtCd = data.PdWtPrtflCtCd,
                        PdWtPrtflID = data.PdWtPrtflID,
                        PdWtPrtflInd = data.PdWtPrtflInd,
                        PdWtPrtflSubID = data.PdWtPrtflSubID,
                        CcyPairEngShtNm = data.CcyPairEngShtNm,
                        PdWtBsnTpCd = data.PdWtBsnTpCd,
                        FnMkTnDrcCd = data.FnMkTnDrcCd,
                        TXNDT = data.TXNDT.ToNullableDateTime("yyyyMMdd"),
                        PrdWgtExpDt = date,
                        FrCltFxTnCcy1Amt = data.FrCltFxTnCcy1Amt,
                        FrCltFxTnCcy2Amt = data.FrCltFxTnCcy2Amt,
                        SpotPrc = data.SpotPrc,
                        ExecPrc = data.ExecPrc,
                        CstPdWtFeePnt = data.CstPdWtFeePnt,
                        PdWtFeeAmt = data.PdWtFeeAmt
                    };
                    // Amounts are written back as text with N2 formatting, so under a culture that
                    // groups with commas 1234567.891 shows as 1,234,567.89.
                    model.FrCltFxTnCcy1Amt = string.Format("{0:N2}", model.FrCltFxTnCcy1Amt.Object2Decimal());
                    model.FrCltFxTnCcy2Amt = string.Format("{0:N2}", model.FrCltFxTnCcy2Amt.Object2Decimal());
                    PdWtTxnGrpList.Add(model);
                }
                ChkAllPdWtIsEnable = PdWtTxnGrpList != null && PdWtTxnGrpList.Count() > 0;
                #endregion
            }

            #region 汇率组合期权
            // The portfolio list is created even when the response has no portfolio rows, because
            // the numbering loop and the select-all flag below read it on every call.
            if (PdWtPrtflTxnGrpList == null)
            {
                PdWtPrtflTxnGrpList = new ObservableCollection<PdWtPrtflTxnGrpModel>();
            }

            if (response.PdWtPrtflTxnGroup != null && response.PdWtPrtflTxnGroup.Count > 0)
            {
                var list = PdWtPrtflTxnGrpList.ToList();
                list.RemoveAll(n => !string.IsNullOrEmpty(n.OTCPrWgtARID));
                PdWtPrtflTxnGrpList = new ObservableCollection<PdWtPrtflTxnGrpModel>(list);
                foreach (var data in response.PdWtPrtflTxnGroup)
                {
                    if (string.IsNullOrEmpty(data.CcyPairEngShtNm)) continue;
                    string[] ccypair = data.CcyPairEngShtNm.Split('/');
                    if (!LastCCY.Contains(ccypair[0])) continue;
                    var date = data.PrdWgtExpDt.ToNullableDateTime("yyyyMMdd");
                    if (date == null || date <= fnMkTnDateDt) continue;
                    var model = new PdWtPrtflTxnGrpModel
                    {
                        IsTeltevanData = true,
                        CstID = data.CstID,
                        OTCPrWgtARID = data.OTCPrWgtARID,
                        CcyPairEngShtNm = data.CcyPairEngShtNm,
                        PdWtPrtflCtCd = data.PdWtPrtflCtCd,
                        PdWtPrtflInd = data.PdWtPrtflInd,
                        PdWtPrtflID = data.PdWtPrtflID,
                        PdWtPrtflSubID = data.PdWtPrtflSubID,
                        PdWtBsnTpCd = data.PdWtBsnTpCd,
                        FnMkTnDrcCd = data.FnMkTnDrcCd,
                        TXNDT = data.TXNDT.ToNullableDateTime("yyyyMMdd"),
                        PrdWgtExpDt = date,
                        FrCltFxTnCcy1Amt = data.FrCltFxTnCcy1Amt,
                        FrCltFxTnCcy2Amt = data.FrCltFxTnCcy2Amt,
                        SpotPrc = data.SpotPrc,
                        ExecPrc = data.ExecPrc,
                        CstPdWtFeePnt = data.CstPdWtFeePnt,
                        PdWtFeeAmt = data.PdWtFeeAmt,
                        IsBsnTpCd = false,
                        IsFnMkTnDrcCd = false
                    };
                    /*JPY不保留小数，其他保留2位小数*/
                    if (model.CcyPairEngShtNm.Contains("JPY"))
                    {
                        // The "#0" format rounds to a whole number with no grouping, so 1234.6
                        // becomes 1235.
                        model.FrCltFxTnCcy1Amt = model.FrCltFxTnCcy1Amt.Object2Decimal().ToString("#0");
                    }
                    else
                    {
                        model.FrCltFxTnCcy1Amt = model.FrCltFxTnCcy1Amt.Object2Decimal().ToString("#0.00");
                    }
                    // The second amount is always read from the raw response value and kept to two
                    // decimals with no grouping, whatever the pair.
                    model.FrCltFxTnCcy2Amt = data.FrCltFxTnCcy2Amt.Object2Decimal().ToString("#0.00");

                    // SetComboxList receives the fully built model before the model joins the
                    // list.
                    SetComboxList(model);
                    PdWtPrtflTxnGrpList.Add(model);
                }
            }

            // Walks the portfolio rows in order and groups consecutive rows into portfolios. index
            // marks the next expected head row, and size is the group length: 3 for PdWtPrtflCtCd
            // "09" and 2 otherwise. Each row takes the current serialNo as its PdWtPrtflID, and
            // serialNo advances after a group's last leg, so rows [01,01,09,09,09] get the IDs
            // 0,0,1,1,1.
            var size = 2;
            var index = 0;
            var serialNo = 0;
            var PRT_PDW = false;
            for (int i = 0; i < PdWtPrtflTxnGrpList.Count; i++)
            {
                var model = PdWtPrtflTxnGrpList[i];
                model.PdWtPrtflID = serialNo.ToString();
                // A head row is not marked as sub data and fixes where the next group starts.
                if (i == index)
                {
                    model.IsSubData = false;
                    if (model.PdWtPrtflCtCd == "09")
                    {
                        size = 3;
                        PRT_PDW = true;
                    }
                    else
                    {
                        size = 2;
                    }

                    index = i + size;
                    continue;
                }
                else
                {
                    // If a leg's category differs from the row before it, the current group ended
                    // early. The row becomes the next head: index is set to it and i steps back so
                    // the loop processes it again, without advancing serialNo. For [01,09,09,09]
                    // the 09 at position 1 becomes a head and still gets ID 0.
                    if (model.PdWtPrtflCtCd != PdWtPrtflTxnGrpList[i - 1].PdWtPrtflCtCd)
                    {
                        index = i;
                        i--;
                        continue;
                    }
                    else
                    {
                        if (model.PdWtPrtflCtCd == "09")
                        {
                            if (PRT_PDW)
                            {
                                PRT_PDW = false;
                            }
                        }

                        model.IsSubData = true;
                        // Only the last leg of a group advances serialNo, so a head and all its
                        // legs share one ID.
                        if (i == index - 1)
                            serialNo++;
                    }
                }
            }
            #endregion
            // Set on every call, even when the response had no portfolio rows, so it reflects
            // whatever rows remain in the list.
            ChkAllPdWtPrtflIsEnable = PdWtPrtflTxnGrpList != null && PdWtPrtflTxnGrpList.Count() > 0;
        }

        /// <summary>
        /// 导入未兑付交易命令
        /// </summary>
        public ICommand ImportUnExTransCommand
        {
            get
            {
                // The RelayCommand is created on first read and cached in importUnExTransCommand,
                // so every binding shares one instance that runs OnImportUnExTransAction.
                return importUnExTransCommand ?? (importUnExTransCommand = new RelayCommand(OnImportUnExTransAction));
            }
        }
    }
}
