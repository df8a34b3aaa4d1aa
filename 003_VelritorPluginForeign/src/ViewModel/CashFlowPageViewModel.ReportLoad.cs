/*
 * Downloads a report workbook for the given id into a uniquely named temporary file next to the
 * running executable, reads five named sheets from it into typed row lists, and rebuilds the
 * page's bound collections from those rows. Currencies found in the detail rows decide which price
 * columns are added to the frequency grid. fnMkTnDateDt is the shared cutoff: entries dated on or
 * before it go into the matching remove lists and raise the returned flag. Exceptions go to
 * ExManager with a message window, and the finally block deletes the temporary file whether or not
 * loading succeeded.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.Service;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P1.P1030C009;
using Allemex.Communication.VO.P8.A0551Z004;
using Allemex.Communication.VO.P8.A0551Z009;
using Allemex.Core.Extension;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 导入智能投顾的统计表
        /// </summary>
        private bool DealCashFlowZ009Excel(string f9FileRteNm)
        {
            // Starts false and can only be switched on by a cutoff check below; it is still
            // returned after a caught exception, carrying whatever was found before the failure.
            bool isExceedTime = false;
            // Stays null until the path is built, so the finally block's File.Exists check returns
            // false if the directory step throws, and no delete is attempted.
            string excelFilePath = null;
            try
            {

                // The folder sits under the directory of the current process's main module, not
                // the working directory, so the location does not depend on how the program was
                // started.
                string directfilePath = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "\\temp\\smartTradLoad\\";
                if (!Directory.Exists(directfilePath))
                {
                    Directory.CreateDirectory(directfilePath);
                }
                // A new Guid per call keeps two loads from writing to, or deleting, each other's
                // file.
                excelFilePath = directfilePath + Guid.NewGuid() + ".xls";

                //调接口，下载excel
                RequestP1030C009 requestMsgBodyEntity = new RequestP1030C009()
                {
                    P9BusId = f9FileRteNm
                };
                // The service id and the target path are passed together, and the result is judged
                // only by the file appearing on disk below.
                CommonService.Download(requestMsgBodyEntity, "P1030C009", excelFilePath);
                // With no downloaded file, every sheet-driven rebuild is skipped and only the else
                // branch at the end runs.
                if (File.Exists(excelFilePath))
                {
                    //插入EXCEL数据
                    List<Column<CFDtlGrpVo>> dtlColumns = CreateCFDtlLoadColumn();
                    // Each sheet is read with its own column map. The five sheet names must match
                    // the workbook exactly, and each result is null-checked before use.
                    List<CFDtlGrpVo> dtlResults = new ExcelHelper<CFDtlGrpVo>().ImportSheetDateFormat(excelFilePath, "CF_Dtl_Group", dtlColumns);

                    List<Column<CFFrqLoadModel>> frqColumns = CreateCFFrqLoadColumn();
                    List<CFFrqLoadModel> frqResults = new ExcelHelper<CFFrqLoadModel>().ImportSheetDateFormat(excelFilePath, "CF_Frq_Group", frqColumns);

                    List<Column<FwdTxnGroup>> fwdTxnLoadColumn = CreateFwdTxnLoadColumn();
                    List<FwdTxnGroup> fwdTxnLoadResults = new ExcelHelper<FwdTxnGroup>().ImportSheetDateFormat(excelFilePath, "Fwd_Txn_Group", fwdTxnLoadColumn);

                    List<Column<PdWtTxnGroup>> pdWtTxnLoadColumn = CreatePdWtTxnLoadColumn();
                    List<PdWtTxnGroup> pdWtTxnLoadResults = new ExcelHelper<PdWtTxnGroup>().ImportSheetDateFormat(excelFilePath, "PdWt_Txn_Group", pdWtTxnLoadColumn);

                    List<Column<PdWtPrtflTxnGroup>> pdWtPrtflTxnLoadColumn = CreatePdWtPrtflTxnLoadColumn();
                    List<PdWtPrtflTxnGroup> pdWtPrtflTxnLoadResults = new ExcelHelper<PdWtPrtflTxnGroup>().ImportSheetDateFormat(excelFilePath, "PdWt_Prtfl_Txn_Group", pdWtPrtflTxnLoadColumn);

                    // Each collection is replaced with a fresh instance rather than cleared, so
                    // bindings on the property see a new object. Rows from an earlier load do not
                    // carry over.
                    this.CashFlowList = new ObservableCollection<CFDtlGroupModel>();
                    var ccyList = new List<String>();
                    // ccyList collects each detail currency's English code once, in first-seen
                    // order. These codes later become the frequency grid's price columns.
                    if (dtlResults != null && dtlResults.Count > 0)
                    {
                        foreach (CFDtlGrpVo itemDb in dtlResults)
                        {
                            CFDtlGroupModel item = new CFDtlGroupModel()
                            {
                                OrigCcyCd = itemDb.OrigCcyCd,
                                FnMkTnDrcCd = itemDb.FnMkTnDrcCd,
                                TxnSrtDt = DataConvert.ToNullableDateTime(itemDb.CFDt, "yyyyMMdd"),
                            };
                            // Codes containing "392" are shown with no decimals and all others
                            // with two. For example, 1234.567 becomes "1235" under "#0" and
                            // "1234.57" under "#0.00".
                            if (itemDb.OrigCcyCd.Contains("392"))
                            {
                                item.EachCFAmt = DataConvert.Object2Decimal(itemDb.EachCFAmt, 0).ToString("#0");
                            }
                            else
                            {
                                item.EachCFAmt = DataConvert.Object2Decimal(itemDb.EachCFAmt, 0).ToString("#0.00");
                            }
                            // The remark is matched by substring, so every list entry whose ParVal
                            // occurs anywhere in the text is selected. If the remark is "AB", both
                            // an "A" entry and an "AB" entry are chosen. SelectRmrkList is left
                            // untouched when the remark is empty.
                            var rmrk = itemDb.ExStDtlUseDsc;
                            if (!String.IsNullOrEmpty(rmrk))
                            {
                                item.SelectRmrkList = new ObservableCollection<Object>(ExStDtlRmrkList.Where(n => rmrk.Contains(n.ParVal)));
                            }
                            // The date is parsed again for the comparison. A null result compares
                            // false under C#'s lifted operators, so a row whose date does not
                            // parse is never marked.
                            if (DataConvert.ToNullableDateTime(itemDb.CFDt, "yyyyMMdd") <= fnMkTnDateDt)
                            {
                                removeCFDtlGroupModel.Add(item);
                                isExceedTime = true;
                            }
                            CashFlowList.Add(item);
                            // Currencies missing from CurrencyList are skipped, so they get no
                            // price column. For example, detail codes for USD, EUR and USD again
                            // yield ["USD","EUR"].
                            CcyVo ccyEng = CurrencyList.FirstOrDefault(n => n.CcyCd == itemDb.OrigCcyCd);
                            if (ccyEng != null)
                            {
                                if (!(ccyList.Any(n => n.Equals(ccyEng.CcyEngCd))))
                                {
                                    ccyList.Add(ccyEng.CcyEngCd);
                                }
                            }
                        }
                        // This is set only when the sheet had rows. With an empty sheet the flag
                        // keeps its previous value.
                        ChkAllCFIsEnable = CashFlowList != null && CashFlowList.Count() > 0;
                    }

                    this.SumFreqList = new ObservableCollection<CFFrqGroupModel>();
                    if (frqResults != null && frqResults.Count > 0)
                    {
                        // The frequency sheet is flat. A row with non-blank start and end dates
                        // opens a group, and each following row with the same ARMdSN adds one
                        // price to that group. For example, rows A(dates), A(USD/CNY), A(EUR/CNY),
                        // B(dates), B(USD/CNY) give group A with two prices and group B with one.
                        List<CFFrqLoadModel> dataList = new List<CFFrqLoadModel>();
                        CFFrqLoadModel frqGroup = null;
                        foreach (CFFrqLoadModel item in frqResults)
                        {
                            // The group head's own currency pair is never added to its price list.
                            // Only later rows with the same ARMdSN contribute prices.
                            if (frqGroup != null && frqGroup.ARMdSN == item.ARMdSN)
                            {
                                var priceList = frqGroup.PriceList;
                                if (priceList == null)
                                {
                                    priceList = new List<CFFrqPriceModel>();
                                    frqGroup.PriceList = priceList;
                                }
                                // Continuation rows with a blank currency pair are dropped. The
                                // list is still created, so the group then has an empty, non-null
                                // PriceList.
                                if (!String.IsNullOrWhiteSpace(item.CcyPairEngShtNm))
                                {
                                    CFFrqPriceModel price = new CFFrqPriceModel()
                                    {
                                        CcyPairEngShtNm = item.CcyPairEngShtNm,
                                        TrgtPrc = item.TrgtPrc
                                    };
                                    priceList.Add(price);
                                }
                            }
                            else
                            {
                                // A row with a new ARMdSN but a blank date does not open a group.
                                // frqGroup keeps pointing at the previous head, so later rows
                                // carrying that earlier ARMdSN still attach to it.
                                if (!String.IsNullOrWhiteSpace(item.TxnSrtDt) && !String.IsNullOrWhiteSpace(item.TxnTmDt))
                                {
                                    frqGroup = item;
                                    dataList.Add(frqGroup);
                                }
                            }
                        }
                        // The code is read only from the second row on, where it selects the
                        // previous row's frequency entry.
                        string lastCFSmyFrqCd = "";
                        int RowID = 0;
                        //根据币种动态创建DataGridTextColumn
                        foreach (String ccyStr in ccyList)
                        {
                            //设置bindling
                            Binding binding = new Binding("CcyColumnDict." + ccyStr);
                            binding.Mode = BindingMode.TwoWay;
                            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                            // Every cell is an editable numeric box that allows a decimal point
                            // and shows "--" when empty. Its Tag carries the pair name, such as
                            // "USD/CNY", so numberTxtB_LostFocus can identify the column.
                            FrameworkElementFactory txtFactory = new FrameworkElementFactory(typeof(NumberTextBox));
                            txtFactory.SetBinding(TextBox.TextProperty, binding);
                            txtFactory.SetValue(TextBox.TagProperty, ccyStr + "/CNY");
                            txtFactory.SetValue(TextBox.HeightProperty, 24.0);
                            txtFactory.SetValue(NumberTextBox.AllowPointProperty, true);
                            txtFactory.SetValue(NumberTextBox.WaterMarkProperty, "--");
                            txtFactory.AddHandler(TextBox.LostFocusEvent, new RoutedEventHandler(numberTxtB_LostFocus));

                            DataTemplate cellTemplate = new DataTemplate();
                            cellTemplate.VisualTree = txtFactory;

                            DataGridTemplateColumn dataGridTemplateColumn = new DataGridTemplateColumn();
                            dataGridTemplateColumn.Header = ccyStr + "/CNY";
                            dataGridTemplateColumn.Width = 130.0;
                            // One column is added to sumFreqDataGrid for each currency on every
                            // call that reaches this loop. Columns already on the grid are not
                            // removed here.
                            dataGridTemplateColumn.CellTemplate = cellTemplate;
                            //添加列到DataGrid
                            sumFreqDataGrid.Columns.Add(dataGridTemplateColumn);
                        }
                        foreach (CFFrqLoadModel group in dataList)
                        {
                            // RowID numbers the groups from 0 in sheet order.
                            CFFrqGroupModel cfFrqGroup = new CFFrqGroupModel()
                            {
                                RowID = RowID,
                                ARMdSN = group.ARMdSN,
                                CFSmyFrqCd = group.CFSmyFrqCd,
                                TxnSrtDt = DataConvert.ToNullableDateTime(group.TxnSrtDt, "yyyyMMdd"),
                                TxnTmDt = DataConvert.ToNullableDateTime(group.TxnTmDt, "yyyyMMdd")
                            };
                            // Only the first row offers the full ExchangeFreqList. It is also the
                            // only row whose start date is checked against the cutoff, and that
                            // test is strict (<), unlike the <= used for the other lists.
                            if (RowID == 0)
                            {
                                cfFrqGroup.FreqList = this.ExchangeFreqList;
                                //点击确认按钮的当天日期
                                isExceedTime = isExceedTime || cfFrqGroup.TxnSrtDt < fnMkTnDateDt;
                            }
                            else
                            {
                                //获得上一条的数据的定期换汇频率，然后求出下一条值的集合
                                Param lastItem = ExchangeFreqList.FirstOrDefault(n => n.ParVal == lastCFSmyFrqCd);
                                // The choices for each later row come from the previous row's
                                // frequency code and this row's start date. .Value needs the
                                // parsed start date to be present, and heads are only admitted
                                // with non-blank date strings.
                                cfFrqGroup.FreqList = NextRowFreqList(lastItem, cfFrqGroup.TxnSrtDt.Value);
                            }

                            // Every row gets a key for every column currency, with or without a
                            // price, so each generated column has something to bind to.
                            foreach (string ccyStr in ccyList)
                            {

                                if (group.PriceList != null && group.PriceList.Count > 0)
                                {
                                    // The lookup appends "/CNY" to the column code. Currency "USD"
                                    // matches a price whose pair is "USD/CNY", and that row stores
                                    // TrgtPrc under "USD".
                                    CFFrqPriceModel price = group.PriceList.FirstOrDefault(n => n.CcyPairEngShtNm.Equals(ccyStr + "/CNY"));
                                    if (price != null)
                                    {
                                        cfFrqGroup.AddCcyColoumnKey(ccyStr, price.TrgtPrc);
                                    }
                                    else
                                    {
                                        cfFrqGroup.AddCcyColoumnKey(ccyStr);
                                    }
                                }
                                else
                                {
                                    cfFrqGroup.AddCcyColoumnKey(ccyStr);
                                }
                            }
                            SumFreqList.Add(cfFrqGroup);
                            RowID += 1;
                            lastCFSmyFrqCd = group.CFSmyFrqCd;
                        }

                    }
                    else
                    {
                        // Without frequency rows, InitSumFreqList supplies the grid's default
                        // content, and no currency columns are added.
                        InitSumFreqList();
                    }

                    this.FwdTxnGrpList = new ObservableCollection<FwdTxnGrpModel>();
                    if (fwdTxnLoadResults != null && fwdTxnLoadResults.Count > 0)
                    {
                        foreach (FwdTxnGroup itemDb in fwdTxnLoadResults)
                        {
                            // IsTeltevanData is true exactly when the row carries a non-empty
                            // FrCltFnMkTnARID.
                            FwdTxnGrpModel item = new FwdTxnGrpModel()
                            {
                                CstID = CstID,
                                FrCltFnMkTnARID = itemDb.FrCltFnMkTnARID,
                                CcyPairEngShtNm = itemDb.CcyPairEngShtNm,
                                FnMktBsnTpCd = itemDb.FnMktBsnTpCd,
                                FnMkTnDrcCd = itemDb.FnMkTnDrcCd,
                                TXNDT = DataConvert.ToNullableDateTime(itemDb.TXNDT, "yyyyMMdd"),
                                NrEndDlvDt = DataConvert.ToNullableDateTime(itemDb.NrEndDlvDt, "yyyyMMdd"),
                                DstlDlvDt = DataConvert.ToNullableDateTime(itemDb.DstlDlvDt, "yyyyMMdd"),
                                ExgSetlFrnCyAmt = itemDb.ExgSetlFrnCyAmt,
                                SpotPrc = itemDb.SpotPrc,
                                FrCltFxTnCstSwpPtNum = itemDb.FrCltFxTnCstSwpPtNum,
                                FwdPrc = itemDb.FwdPrc,
                                IsTeltevanData = string.IsNullOrEmpty(itemDb.FrCltFnMkTnARID) ? false : true
                            };
                            // Forward rows are checked on their DstlDlvDt against the cutoff. A
                            // null date never matches.
                            if (item.DstlDlvDt <= fnMkTnDateDt)
                            {
                                removeFwdTxnGrpModel.Add(item);
                                isExceedTime = true;
                            }
                            // The decimal rule here tests the pair text for "JPY" rather than a
                            // currency code. The amount first copied in the initializer is
                            // overwritten with the formatted value.
                            if (itemDb.CcyPairEngShtNm.Contains("JPY"))
                            {
                                item.ExgSetlFrnCyAmt = DataConvert.Object2Decimal(itemDb.ExgSetlFrnCyAmt, 0).ToString("#0");
                            }
                            else
                            {
                                item.ExgSetlFrnCyAmt = DataConvert.Object2Decimal(itemDb.ExgSetlFrnCyAmt, 0).ToString("#0.00");
                            }
                            FwdTxnGrpList.Add(item);
                        }
                        // This is reached only when the sheet had rows, so the null check cannot
                        // fail here.
                        ChkAllFwdTxnIsEnable = FwdTxnGrpList != null && FwdTxnGrpList.Count() > 0;
                    }

                    this.PdWtTxnGrpList = new ObservableCollection<PdWtTxnGrpModel>();
                    if (pdWtTxnLoadResults != null && pdWtTxnLoadResults.Count > 0)
                    {
                        foreach (PdWtTxnGroup itemDb in pdWtTxnLoadResults)
                        {
                            // IsTeltevanData follows whether OTCPrWgtARID is non-empty. The expiry
                            // date PrdWgtExpDt drives the cutoff check.
                            PdWtTxnGrpModel item = new PdWtTxnGrpModel()
                            {
                                CstID = CstID,
                                OTCPrWgtARID = itemDb.OTCPrWgtARID,
                                CcyPairEngShtNm = itemDb.CcyPairEngShtNm,
                                PdWtPrtflID = itemDb.PdWtPrtflID,
                                PdWtPrtflInd = itemDb.PdWtPrtflInd,
                                PdWtBsnTpCd = itemDb.PdWtBsnTpCd,
                                FnMkTnDrcCd = itemDb.FnMkTnDrcCd,
                                TXNDT = DataConvert.ToNullableDateTime(itemDb.TXNDT, "yyyyMMdd"),
                                PrdWgtExpDt = DataConvert.ToNullableDateTime(itemDb.PrdWgtExpDt, "yyyyMMdd"),
                                SpotPrc = itemDb.SpotPrc,
                                ExecPrc = itemDb.ExecPrc,
                                CstPdWtFeePnt = itemDb.CstPdWtFeePnt,
                                PdWtFeeAmt = itemDb.PdWtFeeAmt,
                                IsTeltevanData = string.IsNullOrEmpty(itemDb.OTCPrWgtARID) ? false : true
                            };
                            if (item.PrdWgtExpDt <= fnMkTnDateDt)
                            {
                                removePdWtTxnGrpModel.Add(item);
                                isExceedTime = true;
                            }
                            if (itemDb.CcyPairEngShtNm.Contains("JPY"))
                            {
                                item.FrCltFxTnCcy1Amt = DataConvert.Object2Decimal(itemDb.FrCltFxTnCcy1Amt, 0).ToString("#0");
                            }
                            else
                            {
                                item.FrCltFxTnCcy1Amt = DataConvert.Object2Decimal(itemDb.FrCltFxTnCcy1Amt, 0).ToString("#0.00");
                            }
                            // The second amount always gets two decimals, whatever the pair. Only
                            // the first amount follows the "JPY" rule.
                            item.FrCltFxTnCcy2Amt = DataConvert.Object2Decimal(itemDb.FrCltFxTnCcy2Amt, 0).ToString("#0.00");
                            PdWtTxnGrpList.Add(item);
                        }
                        ChkAllPdWtIsEnable = PdWtTxnGrpList.Count() > 0;
                    }

                    // The rows in PdWt_Prtfl_Txn_Group are split. Those whose PdWtPrtflCtCd
                    // matches a CombinationTypeList value become portfolio rows. The rest are
                    // appended as plain rows to PdWtTxnGrpList, after the rows loaded from the
                    // previous sheet.
                    this.PdWtPrtflTxnGrpList = new ObservableCollection<PdWtPrtflTxnGrpModel>();
                    if (pdWtPrtflTxnLoadResults != null && pdWtPrtflTxnLoadResults.Count > 0)
                    {
                        foreach (PdWtPrtflTxnGroup itemDb in pdWtPrtflTxnLoadResults)
                        {
                            if (CombinationTypeList.Count(n => n.ParVal == itemDb.PdWtPrtflCtCd) > 0)
                            {
                                PdWtPrtflTxnGrpModel item = new PdWtPrtflTxnGrpModel()
                                {
                                    CstID = CstID,
                                    OTCPrWgtARID = itemDb.OTCPrWgtARID,
                                    CcyPairEngShtNm = itemDb.CcyPairEngShtNm,
                                    PdWtPrtflCtCd = itemDb.PdWtPrtflCtCd,
                                    PdWtPrtflID = itemDb.PdWtPrtflID,
                                    PdWtPrtflInd = itemDb.PdWtPrtflInd,
                                    PdWtPrtflSubID = itemDb.PdWtPrtflSubID,
                                    PdWtBsnTpCd = itemDb.PdWtBsnTpCd,
                                    FnMkTnDrcCd = itemDb.FnMkTnDrcCd,
                                    TXNDT = DataConvert.ToNullableDateTime(itemDb.TXNDT, "yyyyMMdd"),
                                    PrdWgtExpDt = DataConvert.ToNullableDateTime(itemDb.PrdWgtExpDt, "yyyyMMdd"),
                                    SpotPrc = itemDb.SpotPrc,
                                    ExecPrc = itemDb.ExecPrc,
                                    CstPdWtFeePnt = itemDb.CstPdWtFeePnt,
                                    PdWtFeeAmt = itemDb.PdWtFeeAmt,
                                    IsTeltevanData = string.IsNullOrEmpty(itemDb.OTCPrWgtARID) ? false : true
                                };
                                // SetComboxList runs after all copied fields are set, so it sees
                                // the row's final type and currency pair.
                                SetComboxList(item);
                                if (item.PrdWgtExpDt <= fnMkTnDateDt)
                                {
                                    removePdWtPrtflTxnGrpModel.Add(item);
                                    isExceedTime = true;
                                }
                                if (itemDb.CcyPairEngShtNm.Contains("JPY"))
                                {
                                    item.FrCltFxTnCcy1Amt = DataConvert.Object2Decimal(itemDb.FrCltFxTnCcy1Amt, 0).ToString("#0");
                                }
                                else
                                {
                                    item.FrCltFxTnCcy1Amt = DataConvert.Object2Decimal(itemDb.FrCltFxTnCcy1Amt, 0).ToString("#0.00");
                                }
                                item.FrCltFxTnCcy2Amt = DataConvert.Object2Decimal(itemDb.FrCltFxTnCcy2Amt, 0).ToString("#0.00");
                                PdWtPrtflTxnGrpList.Add(item);
                            }
                            else
                            {
                                // Rows with an unrecognised combination type keep only the
                                // plain-row fields. PdWtPrtflID, PdWtPrtflInd and PdWtPrtflSubID
                                // are not copied.
                                PdWtTxnGrpModel item = new PdWtTxnGrpModel()
                                {
                                    CstID = CstID,
                                    OTCPrWgtARID = itemDb.OTCPrWgtARID,
                                    CcyPairEngShtNm = itemDb.CcyPairEngShtNm,
                                    PdWtBsnTpCd = itemDb.PdWtBsnTpCd,
                                    FnMkTnDrcCd = itemDb.FnMkTnDrcCd,
                                    TXNDT = DataConvert.ToNullableDateTime(itemDb.TXNDT, "yyyyMMdd"),
                                    PrdWgtExpDt = DataConvert.ToNullableDateTime(itemDb.PrdWgtExpDt, "yyyyMMdd"),
                                    SpotPrc = itemDb.SpotPrc,
                                    ExecPrc = itemDb.ExecPrc,
                                    CstPdWtFeePnt = itemDb.CstPdWtFeePnt,
                                    PdWtFeeAmt = itemDb.PdWtFeeAmt,
                                    IsTeltevanData = string.IsNullOrEmpty(itemDb.OTCPrWgtARID) ? false : true
                                };
                                if (item.PrdWgtExpDt <= fnMkTnDateDt)
                                {
                                    removePdWtTxnGrpModel.Add(item);
                                    isExceedTime = true;
                                }
                                if (itemDb.CcyPairEngShtNm.Contains("JPY"))
                                {
                                    // N0/N2 apply the current culture's group separators, unlike
                                    // #0/#0.00 above. Under en-US, 1234.5 becomes "1,234.50" here.
                                    item.FrCltFxTnCcy1Amt = DataConvert.Object2Decimal(itemDb.FrCltFxTnCcy1Amt, 0).ToString("N0");
                                }
                                else
                                {
                                    item.FrCltFxTnCcy1Amt = DataConvert.Object2Decimal(itemDb.FrCltFxTnCcy1Amt, 0).ToString("N2");
                                }
                                item.FrCltFxTnCcy2Amt = DataConvert.Object2Decimal(itemDb.FrCltFxTnCcy2Amt, 0).ToString("N2");
                                PdWtTxnGrpList.Add(item);
                            }
                        }

                        // The walk treats the portfolio rows as consecutive groups, each with a
                        // head followed by its sub rows. A group has three rows when the head's
                        // type is "09" and two otherwise. It relies on the sheet listing each
                        // group's rows together, head first.
                        int count = 0;
                        // flagCount is the size of the current group, and beforeFlagCount is the
                        // index of the next expected head. The start value 0 makes row 0 a head.
                        int flagCount = 2;
                        int beforeFlagCount = 0;
                        // Marks that the next sub row is the first of a "09" group, which gets
                        // different business-type editing from the last one.
                        bool isAddTwo = false;
                        int tblCount = 0;
                        foreach (var prfl in PdWtPrtflTxnGrpList)
                        {
                            // The group number replaces the id copied from the sheet, so rows
                            // sharing a group share the same id string, starting from "0".
                            prfl.PdWtPrtflID = tblCount.ToString();
                            if (count == beforeFlagCount)
                            {
                                prfl.IsSubData = false;
                                // A head row may edit business type and direction only when it did
                                // not come from the external source (IsTeltevanData false). The
                                // type checks below can then lock one of them.
                                prfl.IsBsnTpCd = !prfl.IsTeltevanData;
                                prfl.IsFnMkTnDrcCd = !prfl.IsTeltevanData;
                                // A "09" head locks business type and opens a three-row group.
                                if (prfl.PdWtPrtflCtCd == "09")
                                {
                                    prfl.IsBsnTpCd = false;
                                    flagCount = 3;
                                    isAddTwo = true;

                                }
                                else
                                {
                                    // A "01" head locks business type, and a "07" head locks
                                    // direction. Other heads keep both as set above.
                                    flagCount = 2;
                                    if (prfl.PdWtPrtflCtCd == "01")
                                    {
                                        prfl.IsBsnTpCd = false;
                                    }
                                    else if (prfl.PdWtPrtflCtCd == "07")
                                    {
                                        prfl.IsFnMkTnDrcCd = false;
                                    }
                                }
                                // For example, with types "01","01","09","09","09": row 0 sets 2,
                                // so row 2 is the next head. Row 2 then sets 5.
                                beforeFlagCount = count + flagCount;
                            }
                            else
                            {
                                // A sub row from the external source loses direction editing.
                                // Other sub rows keep whatever direction setting they already had.
                                if (prfl.IsTeltevanData)
                                {
                                    prfl.IsFnMkTnDrcCd = false;
                                }
                                if (prfl.PdWtPrtflCtCd == "01")
                                {
                                    prfl.IsBsnTpCd = false;
                                }
                                else if (prfl.PdWtPrtflCtCd == "09")
                                {
                                    // In a "09" group, the first sub row may edit business type
                                    // when it is not external-source data. The second sub row is
                                    // locked.
                                    if (isAddTwo)
                                    {
                                        prfl.IsBsnTpCd = !prfl.IsTeltevanData;
                                        isAddTwo = false;
                                    }
                                    else
                                    {
                                        prfl.IsBsnTpCd = false;
                                    }

                                }
                                else if (prfl.PdWtPrtflCtCd == "07")
                                {
                                    // A "07" sub row has its direction locked and may edit
                                    // business type unless it came from the external source.
                                    prfl.IsBsnTpCd = !prfl.IsTeltevanData;
                                    prfl.IsFnMkTnDrcCd = false;
                                }
                                else
                                {
                                    prfl.IsBsnTpCd = !prfl.IsTeltevanData;
                                }
                                prfl.IsSubData = true;
                                // On the group's last row the counter advances, so the next group
                                // gets the next id. Tracing "01","01","09","09","09" gives ids
                                // 0,0,1,1,1.
                                if (count == (beforeFlagCount - 1))
                                {
                                    tblCount += 1;
                                }
                            }
                            count += 1;
                        }

                        // This is reached only when the sheet had rows. If every row went to the
                        // plain list, the portfolio list is empty and the flag is false.
                        ChkAllPdWtPrtflIsEnable = PdWtPrtflTxnGrpList != null && PdWtPrtflTxnGrpList.Count() > 0;
                    }
                }
                else
                {
                    // When no file was downloaded, the frequency grid still gets its default rows,
                    // and ReportTime is set to the current time as "yyyy/MM/dd HH:mm".
                    this.InitSumFreqList();
                    this.ReportTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
                }
            }
            catch (Exception ex)
            {
                // After a failure, collections already replaced stay as partly rebuilt. The method
                // still returns normally with the current flag value.
                Allemex.Core.Ex.ExManager.ProcessException(ex, "获取智能投顾报告历史数据失败", new Frame.CommonControl.ExceptonMessageWindow());
            }
            finally
            {
                // File.Exists returns false for a null path, so an early failure skips the delete.
                if (File.Exists(excelFilePath))
                {
                    File.Delete(excelFilePath);
                }
            }
            // True when any loaded entry falls on or before the trading date, or the first
            // frequency row starts before it.
            return isExceedTime;
        }
    }
}
