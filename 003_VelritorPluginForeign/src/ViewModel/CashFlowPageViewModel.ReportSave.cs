/*
 * Turns the cash-flow page's grids into an uploadable workbook and also imports cash-flow rows
 * from a chosen Excel file. On save, UploadZ004Excel walks five grids: cash flows, summary
 * frequencies with target prices, forward trades, option trades and option portfolio trades. It
 * builds one export record per row and validates the row as it goes. Any failure shows a message
 * and stops before a file is written. Otherwise one sheet per non-empty grid is written to a
 * temporary workbook, which is uploaded and then deleted, and the returned server path is sent in
 * a request whose response is returned. The command properties create their RelayCommands lazily
 * and bind the page's buttons to these handlers.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551Z004;
using Allemex.Communication.VO.P8.A0551Z009;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Returns null when validation fails, when the workbook cannot be generated, or when the
        /// upload yields no path; otherwise it returns the response to the request that carries the
        /// uploaded file path and the given flag as RqsMsgIDNo.
        /// </summary>
        private ResponseA0551Z004 UploadZ004Excel(string flag)
        {
            // One flag per grid, set at its first invalid row; any raised flag blocks the export
            // and names that grid in the message.
            bool cashFlowErrorFlag = false;
            bool freqErrorFlag = false;

            bool fwdTxnErrorFlag = false;
            bool pdWtTxnErrorFlag = false;
            bool pdWtPrtflTxnErrorFlag = false;

            // Every cash-flow row becomes a record whether or not it validates, because the
            // collected list is only used once all five grids pass.
            List<CFDtlGrpVo> cfDtlLoadVoList = new List<CFDtlGrpVo>();
            foreach (var itemUi in CashFlowList)
            {
                string remarkStr = "";
                // Joins the ParVal of each selected remark with commas; Trim then strips the
                // trailing comma, so values A and B give "A,B". With no remarks the field stays
                // empty.
                if (itemUi.SelectRmrkList != null && itemUi.SelectRmrkList.Count > 0)
                {
                    foreach (Param para in itemUi.SelectRmrkList)
                    {
                        remarkStr = remarkStr + para.ParVal + ",";
                    }

                    if (!string.IsNullOrEmpty(remarkStr))
                    {
                        remarkStr = remarkStr.Trim(',');
                    }
                }

                CFDtlGrpVo cfdtlrGrpVo = new CFDtlGrpVo()
                {
                    OrigCcyCd = itemUi.OrigCcyCd,
                    FnMkTnDrcCd = itemUi.FnMkTnDrcCd,
                    ExStDtlUseDsc = remarkStr
                };

                // Parsing and then formatting normalises the amount text; an unparsable or empty
                // amount gives a null Nullable<decimal>, which formats as an empty string.
                decimal? amt = itemUi.EachCFAmt.ToNullableDecimal();
                string amtStr = amt.ToString();
                cfdtlrGrpVo.EachCFAmt = amtStr;

                // A missing start date leaves CFDt unset; dates are otherwise written as eight
                // digits, year then month then day.
                if (itemUi.TxnSrtDt != null)
                {
                    cfdtlrGrpVo.CFDt = itemUi.TxnSrtDt.Value.ToString("yyyyMMdd");
                }
                cfDtlLoadVoList.Add(cfdtlrGrpVo);

                // Validation runs on every row, but only the first failing row is scrolled into
                // view, since the flag is already set for later failures.
                bool result = itemUi.ValidtionData(CurrencyList.ToList());
                if (cashFlowErrorFlag == false && result == false)
                {
                    cashFlowErrorFlag = true;
                    ScrollIntoView(_cashFlowDataGrid, itemUi);
                }
            }

            // Frequency rows and their target-price rows go into one list, and a shared ARMdSN
            // value ties each price row to its frequency row.
            List<CFFrqLoadModel> cffrqLoadVoList = new List<CFFrqLoadModel>();
            // Counts frequency rows only, so the first frequency row and all of its price rows
            // carry "0", the next "1", and so on.
            int index = 0;
            foreach (var itemUi in SumFreqList)
            {
                if (itemUi.TxnSrtDt != null)
                {
                    // A start date before the current trade date stops the loop at once; the
                    // offending row and any later rows are not collected, which is harmless
                    // because the raised flag prevents the export.
                    if (itemUi.TxnSrtDt.Value < fnMkTnDateDt)
                    {//日期小于当前交易日
                        freqErrorFlag = true;
                        break;
                    }
                }
                CFFrqLoadModel cffrqLoadItem = new CFFrqLoadModel();
                cffrqLoadItem.ARMdSN = index.ToString();
                cffrqLoadItem.CFSmyFrqCd = itemUi.CFSmyFrqCd;

                if (itemUi.TxnSrtDt != null)
                {
                    cffrqLoadItem.TxnSrtDt = itemUi.TxnSrtDt.Value.ToString("yyyyMMdd");
                }
                if (itemUi.TxnTmDt != null)
                {
                    cffrqLoadItem.TxnTmDt = itemUi.TxnTmDt.Value.ToString("yyyyMMdd");
                }
                cffrqLoadVoList.Add(cffrqLoadItem);

                // Each dictionary entry maps a currency column key to its target price; entries
                // whose value text is empty produce no price row.
                if (itemUi.CcyColumnDict != null)
                {
                    var targetPrices = (IDictionary<string, object>)itemUi.CcyColumnDict;
                    if (targetPrices != null)
                    {
                        foreach (var pair in targetPrices)
                        {
                            if (!string.IsNullOrEmpty(pair.Value.ToString()))
                            {
                                CFFrqLoadModel cffrqPrcLoadItem = new CFFrqLoadModel();
                                cffrqPrcLoadItem.ARMdSN = index.ToString();
                                // The key is matched to the first currency pair whose name
                                // contains it, and the full pair name is exported; a key with no
                                // matching pair is skipped.
                                var ccyItem = CurrencyPairList.Where(n => n.CcyPairEngShtNm.Contains(pair.Key)).FirstOrDefault();
                                if (ccyItem != null)
                                {
                                    cffrqPrcLoadItem.CcyPairEngShtNm = ccyItem.CcyPairEngShtNm;
                                    cffrqPrcLoadItem.TrgtPrc = pair.Value.ToString();
                                    cffrqLoadVoList.Add(cffrqPrcLoadItem);
                                }
                            }
                        }
                    }
                }
                // Incremented after the price rows so that they share the frequency row's sequence
                // number.
                index++;
            }

            // Forward trades are flagged when their own validation fails or the trade date is
            // missing, which is why the default-date fallback above cannot reach the server.
            List<FwdTxnGroup> fwdTxnGrpLoadVoList = new List<FwdTxnGroup>();
            foreach (var itemUi in FwdTxnGrpList)
            {
                // An empty trade or delivery date falls back to the default value here, so
                // the row is flagged below (the delivery date by validation, the trade date by
                // its own test) and the export stops.
                DateTime tempTxnDt = itemUi.TXNDT.GetValueOrDefault();
                DateTime tempDstlDlvDt = itemUi.DstlDlvDt.GetValueOrDefault();
                decimal? tempAmt = itemUi.ExgSetlFrnCyAmt.ToNullableDecimal();
                string tempAmtStr = tempAmt.ToString();

                FwdTxnGroup fwdTxnGrpLoadVo = new FwdTxnGroup
                {
                    FrCltFnMkTnARID = itemUi.FrCltFnMkTnARID,
                    CcyPairEngShtNm = itemUi.CcyPairEngShtNm,
                    FnMktBsnTpCd = itemUi.FnMktBsnTpCd,
                    FnMkTnDrcCd = itemUi.FnMkTnDrcCd,
                    TXNDT = tempTxnDt.ToString("yyyyMMdd"),
                    DstlDlvDt = tempDstlDlvDt.ToString("yyyyMMdd"),
                    ExgSetlFrnCyAmt = tempAmtStr,
                    SpotPrc = itemUi.SpotPrc,
                    FrCltFxTnCstSwpPtNum = itemUi.FrCltFxTnCstSwpPtNum,
                    FwdPrc = itemUi.FwdPrc
                };
                fwdTxnGrpLoadVoList.Add(fwdTxnGrpLoadVo);
                // The HasValue test is needed because the record already holds a formatted default
                // date, so a missing trade date would otherwise pass unnoticed.
                bool result = itemUi.ValidtionData() && itemUi.TXNDT.HasValue;
                if (fwdTxnErrorFlag == false && result == false)
                {
                    fwdTxnErrorFlag = true;
                    ScrollIntoView(_fwdTxnGrpDataGrid, itemUi);
                }
            }

            // Option trades follow the same pattern as forward trades, with two currency amounts
            // each normalised through decimal parsing.
            List<PdWtTxnGroup> pdWtTxnGrpLoadVoList = new List<PdWtTxnGroup>();
            foreach (var itemUi in PdWtTxnGrpList)
            {
                // As with forward trades, an empty trade or expiry date falls back to the default
                // value here, and the row is flagged below.
                DateTime tempTxnDt = itemUi.TXNDT.GetValueOrDefault();
                DateTime tempPrdWgtExpDt = itemUi.PrdWgtExpDt.GetValueOrDefault();
                decimal? tempFrCltFxTnCcy1Amt = itemUi.FrCltFxTnCcy1Amt.ToNullableDecimal();
                string strTempFrCltFxTnCcy1Amt = tempFrCltFxTnCcy1Amt.ToString();

                decimal? tempFrCltFxTnCcy2Amt = itemUi.FrCltFxTnCcy2Amt.ToNullableDecimal();
                string strTempFrCltFxTnCcy2Amt = tempFrCltFxTnCcy2Amt.ToString();

                PdWtTxnGroup pdWtTxnGrpLoadVo = new PdWtTxnGroup
                {
                    OTCPrWgtARID = itemUi.OTCPrWgtARID,
                    CcyPairEngShtNm = itemUi.CcyPairEngShtNm,
                    PdWtPrtflID = itemUi.PdWtPrtflID,
                    PdWtPrtflInd = itemUi.PdWtPrtflInd,
                    PdWtBsnTpCd = itemUi.PdWtBsnTpCd,
                    FnMkTnDrcCd = itemUi.FnMkTnDrcCd,
                    TXNDT = tempTxnDt.ToString("yyyyMMdd"),
                    PrdWgtExpDt = tempPrdWgtExpDt.ToString("yyyyMMdd"),
                    FrCltFxTnCcy1Amt = strTempFrCltFxTnCcy1Amt,
                    FrCltFxTnCcy2Amt = strTempFrCltFxTnCcy2Amt,
                    SpotPrc = itemUi.SpotPrc,
                    ExecPrc = itemUi.ExecPrc,
                    CstPdWtFeePnt = itemUi.CstPdWtFeePnt,
                    PdWtFeeAmt = itemUi.PdWtFeeAmt
                };
                pdWtTxnGrpLoadVoList.Add(pdWtTxnGrpLoadVo);
                // A missing trade date fails the row even when ValidtionData succeeds.
                bool result = itemUi.ValidtionData() && itemUi.TXNDT.HasValue;
                if (pdWtTxnErrorFlag == false && result == false)
                {
                    pdWtTxnErrorFlag = true;
                    ScrollIntoView(_pdWtTxnGrpDataGrid, itemUi);
                }
            }

            // Portfolio option rows add a category code and sub-ID to the option-trade fields and
            // are validated together with the other rows of their portfolio.
            List<PdWtPrtflTxnGroup> pdWtPrtflTxnGrpLoadVoList = new List<PdWtPrtflTxnGroup>();
            foreach (var itemUi in PdWtPrtflTxnGrpList)
            {
                // Empty trade or expiry dates fall back to the default value here as well, and the
                // missing trade date is caught by the check below.
                DateTime tempTxnDt = itemUi.TXNDT.GetValueOrDefault();
                DateTime tempPrdWgtExpDt = itemUi.PrdWgtExpDt.GetValueOrDefault();
                decimal? tempFrCltFxTnCcy1Amt = itemUi.FrCltFxTnCcy1Amt.ToNullableDecimal();
                string strTempFrCltFxTnCcy1Amt = tempFrCltFxTnCcy1Amt.ToString();

                decimal? tempFrCltFxTnCcy2Amt = itemUi.FrCltFxTnCcy2Amt.ToNullableDecimal();
                string strTempFrCltFxTnCcy2Amt = tempFrCltFxTnCcy2Amt.ToString();

                PdWtPrtflTxnGroup pdWtPrtflTxnGrpLoadVo = new PdWtPrtflTxnGroup
                {
                    OTCPrWgtARID = itemUi.OTCPrWgtARID,
                    CcyPairEngShtNm = itemUi.CcyPairEngShtNm,
                    PdWtPrtflCtCd = itemUi.PdWtPrtflCtCd,
                    PdWtPrtflID = itemUi.PdWtPrtflID,
                    PdWtPrtflInd = itemUi.PdWtPrtflInd,
                    PdWtPrtflSubID = itemUi.PdWtPrtflSubID,
                    PdWtBsnTpCd = itemUi.PdWtBsnTpCd,
                    FnMkTnDrcCd = itemUi.FnMkTnDrcCd,
                    TXNDT = tempTxnDt.ToString("yyyyMMdd"),
                    PrdWgtExpDt = tempPrdWgtExpDt.ToString("yyyyMMdd"),
                    FrCltFxTnCcy1Amt = strTempFrCltFxTnCcy1Amt,
                    FrCltFxTnCcy2Amt = strTempFrCltFxTnCcy2Amt,
                    SpotPrc = itemUi.SpotPrc,
                    ExecPrc = itemUi.ExecPrc,
                    CstPdWtFeePnt = itemUi.CstPdWtFeePnt,
                    PdWtFeeAmt = itemUi.PdWtFeeAmt
                };

                pdWtPrtflTxnGrpLoadVoList.Add(pdWtPrtflTxnGrpLoadVo);

                //组合时间和金额共同验证
                bool result = itemUi.ValidtionData(PdWtPrtflTxnGrpList.Where(n => n.PdWtPrtflCtCd == itemUi.PdWtPrtflCtCd && n.PdWtPrtflID == itemUi.PdWtPrtflID).ToList()) && itemUi.TXNDT.HasValue;
                // The validation above gets every row sharing this row's PdWtPrtflCtCd and
                // PdWtPrtflID, including the row itself, so each row is checked against its whole
                // portfolio group.
                if (pdWtPrtflTxnErrorFlag == false && result == false)
                {
                    pdWtPrtflTxnErrorFlag = true;
                    ScrollIntoView(_pdWtPrtflTxnGrpDataGrid, itemUi);
                }
            }

            // Stays null on every path that does not reach the server request.
            ResponseA0551Z004 responseA0551Z004Return = null;

            if (cashFlowErrorFlag || freqErrorFlag || fwdTxnErrorFlag || pdWtTxnErrorFlag || pdWtPrtflTxnErrorFlag)
            {
                // The message starts with one heading line for each grid that failed, in a fixed
                // grid order, and ends with a request to correct the data.
                string msg = "";
                if (cashFlowErrorFlag)
                {
                    msg += "现金流列表：" + Environment.NewLine;
                }
                if (freqErrorFlag)
                {
                    msg += "汇总频率及目标价格：" + Environment.NewLine;
                }
                if (fwdTxnErrorFlag)
                {
                    msg += "未到期远期交易：" + Environment.NewLine;
                }
                if (pdWtTxnErrorFlag)
                {
                    msg += "未到期期权交易：" + Environment.NewLine;
                }
                if (pdWtPrtflTxnErrorFlag)
                {
                    msg += "未到期期权组合交易：" + Environment.NewLine;
                }
                ConfirmMessageBox.Show("提示", msg + "数据异常，请修改!");
            }
            else
            {
                // Declared outside the try so the upload step and the cleanup below can use the
                // path.
                string tmpFilePath = null;
                try
                {
                    // The temporary folder lives under the running executable's directory and is
                    // created on first use.
                    string processPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                    string tmpDir = processPath + @"\temp\smartTradLoad\";
                    if (!Directory.Exists(tmpDir))
                    {
                        Directory.CreateDirectory(tmpDir);
                    }
                    // A new GUID per export keeps repeated or concurrent saves from writing to the
                    // same file.
                    tmpFilePath = tmpDir + Guid.NewGuid().ToString() + ".xls";

                    ExcelArrHelper excelArrExporter = new ExcelArrHelper(tmpFilePath);
                    #region CFDtl
                    // An empty grid produces no sheet, so the workbook holds between zero and five
                    // sheets, each named after its grid.
                    if (cfDtlLoadVoList != null && cfDtlLoadVoList.Count > 0)
                    {
                        List<Column<CFDtlGrpVo>> retailAcctLoadColumns = this.CreateCFDtlLoadColumn();
                        excelArrExporter.ExportArrSheet<CFDtlGrpVo>("CF_Dtl_Group", retailAcctLoadColumns, cfDtlLoadVoList);
                    }
                    #endregion

                    #region CFFrq
                    if (cffrqLoadVoList != null && cffrqLoadVoList.Count > 0)
                    {
                        List<Column<CFFrqLoadModel>> retailAcctLoadColumns = this.CreateCFFrqLoadColumn();
                        excelArrExporter.ExportArrSheet<CFFrqLoadModel>("CF_Frq_Group", retailAcctLoadColumns, cffrqLoadVoList);
                    }
                    #endregion

                    #region FwdTxnGrp
                    if (fwdTxnGrpLoadVoList != null && fwdTxnGrpLoadVoList.Count > 0)
                    {
                        List<Column<FwdTxnGroup>> retailAcctLoadColumns = this.CreateFwdTxnLoadColumn();
                        excelArrExporter.ExportArrSheet<FwdTxnGroup>("Fwd_Txn_Group", retailAcctLoadColumns, fwdTxnGrpLoadVoList);
                    }
                    #endregion

                    #region PdWtTxnGrp
                    if (pdWtTxnGrpLoadVoList != null && pdWtTxnGrpLoadVoList.Count > 0)
                    {
                        List<Column<PdWtTxnGroup>> retailAcctLoadColumns = this.CreatePdWtTxnLoadColumn();
                        excelArrExporter.ExportArrSheet<PdWtTxnGroup>("PdWt_Txn_Group", retailAcctLoadColumns, pdWtTxnGrpLoadVoList);
                    }
                    #endregion

                    #region PdWtPrtflTxnGrp
                    if (pdWtPrtflTxnGrpLoadVoList != null && pdWtPrtflTxnGrpLoadVoList.Count > 0)
                    {
                        List<Column<PdWtPrtflTxnGroup>> retailAcctLoadColumns = this.CreatePdWtPrtflTxnLoadColumn();
                        excelArrExporter.ExportArrSheet<PdWtPrtflTxnGroup>("PdWt_Prtfl_Txn_Group", retailAcctLoadColumns, pdWtPrtflTxnGrpLoadVoList);
                    }
                    #endregion

                    // Nothing is written to disk until Save, so all sheets must be added before
                    // this call.
                    excelArrExporter.Save();
                }
                catch (Exception ex)
                {
                    // On a generation error the failure is reported and the method returns null
                    // without uploading.
                    ExManager.ProcessException(ex, "智能投顾报告录入文件生成失败", true);
                    return responseA0551Z004Return;
                }

                // Remains null if the upload throws, and that skips the server request below.
                string uploadPath = null;
                try
                {
                    uploadPath = CommonService.Upload("P1030C011", tmpFilePath);
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "上传智能投顾报告录入文件失败", true);
                }
                finally
                {
                    // The temporary workbook is removed whether or not the upload succeeded, so
                    // the uploaded server path is the only copy left.
                    if (File.Exists(tmpFilePath))
                    {
                        File.Delete(tmpFilePath);
                    }
                }
                // The request is only sent when the upload returned a non-blank path.
                if (!string.IsNullOrWhiteSpace(uploadPath))
                {
                    RequestA0551Z004 request = new RequestA0551Z004()
                    {
                        CstID = CstID,
                        RqsMsgIDNo = flag,
                        EntpOprID = Environments.Instance.CurUser.EntpOprId
                    };
                    // RcrdIdr is always "1" here; the caller's flag goes only into RqsMsgIDNo.
                    request.RcrdIdr = "1";
                    request.FileRteNm = uploadPath;

                    // This call is not wrapped here, so an exception from the service propagates
                    // to the caller.
                    responseA0551Z004Return = this.cashFlowBiz.InvestmentInfoInput(request);
                }
            }
            return responseA0551Z004Return;
        }

        /// <summary>
        /// Saves with flag "0", discards the response, and reports any exception thrown by the
        /// export or the request.
        /// </summary>
        private void OnSave()
        {
            try
            {
                UploadZ004Excel("0");
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "智能投顾报告数据保存失败", true);
            }
        }

        #region propertys
        /// <summary>
        /// 导入现金流
        /// </summary>
        public ICommand InputCashFlowCommand
        {
            get
            {
                // Each command is created on the first read and cached in its backing field, so
                // every binding receives the same instance.
                return inputCashFlowCommand ?? (inputCashFlowCommand = new RelayCommand(OnImportCashFlowAction));
            }
        }

        /// <summary>
        /// 导出现金流
        /// </summary>
        public ICommand OutputCashFlowCommand
        {
            get
            {
                return outputCashFlowCommand ?? (outputCashFlowCommand = new RelayCommand(OnOutputCashFlow));
            }
        }

        /// <summary>
        /// 自定义期限
        /// </summary>
        public ICommand CustomTermCommand
        {
            get
            {
                return customTermCommand ?? (customTermCommand = new RelayCommand(OnCustomTerm));
            }
        }

        /// <summary>
        /// 添加现金流
        /// </summary>
        public ICommand AddCashFlowCommand
        {
            get
            {
                // The only command here that takes a parameter: the DataGrid passed from the view.
                return addCashFlowCommand ?? (addCashFlowCommand = new RelayCommand<DataGrid>(OnAddCashFlow));
            }
        }

        /// <summary>
        /// 删除现金流
        /// </summary>
        public ICommand DelCashFlowCommand
        {
            get
            {
                return delCashFlowCommand ?? (delCashFlowCommand = new RelayCommand(OnDelCashFlow));
            }
        }
        /// <summary>
        /// Like the commands above, created once and reused on later reads.
        /// </summary>
        public ICommand CashFlowCheckedCommand
        {
            get
            {
                return cashFlowCheckedCommand ?? (cashFlowCheckedCommand = new RelayCommand(OnCashFlowChecked));
            }
        }

        /// <summary>
        /// Created lazily and cached in the same way.
        /// </summary>
        public ICommand SelectAllCashFlowCommand
        {
            get
            {
                return selectAllCashFlowCommand ?? (selectAllCashFlowCommand = new RelayCommand(OnSelectAllCashFlow));
            }
        }
        #endregion

        #region button command

        /// <summary>
        /// 导入现金流
        /// </summary>
        private void OnImportCashFlowAction()
        {
            // Nothing is imported unless the dialog closes with a true result; cancelling or
            // closing leaves the grid unchanged.
            var win = new ImportFileWindow();
            ImportFileWindowViewModel model = new ImportFileWindowViewModel("1");
            win.DataContext = model;
            bool? oView = win.ShowDialog();
            try
            {
                if (oView != null && oView.Value)
                {
                    // Records that at least one kept row had its amount cleared, which selects the
                    // "adjusted" success message.
                    bool chkAmtIsError = false;
                    String filePath = model.FileName;
                    List<CFDtlGroupModel> cfDtlGroupModels = Excel2CashFlow(filePath);
                    List<CFDtlGroupModel> addCFDtlGroupModels = new List<CFDtlGroupModel>();
                    if (cfDtlGroupModels != null && cfDtlGroupModels.Count > 0)
                    {
                        foreach (CFDtlGroupModel item in cfDtlGroupModels)
                        {//没到期，金额不能为空
                            // A row missing an amount, currency, start date or direction text is
                            // dropped without an individual message.
                            if (!string.IsNullOrEmpty(item.EachCFAmt) && !string.IsNullOrEmpty(item.OrigCcyCdDes)
                                && !string.IsNullOrEmpty(item.TxnSrtDtDes) && !string.IsNullOrEmpty(item.FnMkTnDrcCdDes))
                            {
                                // The currency text is matched against CcyEngCd; a row with no
                                // matching currency, or one with an empty CcyCd, is dropped.
                                var origCcyCdModel = CurrencyList.Where(n => n.CcyEngCd == item.OrigCcyCdDes).FirstOrDefault();
                                if (origCcyCdModel != null && !string.IsNullOrEmpty(origCcyCdModel.CcyCd))
                                {
                                    item.OrigCcyCd = origCcyCdModel.CcyCd;
                                    decimal? amt = item.EachCFAmt.ToNullableDecimal();
                                    if (amt != null)
                                    {
                                        string eachCFAmt = amt.Value.ToString();
                                        // When chkDecimalLength returns true the amount has too
                                        // many decimal places for the currency, so it is cleared
                                        // and the row is kept for correction.
                                        if (chkDecimalLength(eachCFAmt, item.OrigCcyCdDes, "0"))
                                        {//小数点超出限制位
                                            chkAmtIsError = true;
                                            item.EachCFAmt = "";
                                        }
                                        else
                                        {
                                            item.EachCFAmt = eachCFAmt;
                                        }
                                    }
                                    else
                                    {//必输且必须为数字
                                        // An amount that does not parse as a number is cleared as
                                        // well, but the row is not dropped.
                                        chkAmtIsError = true;
                                        item.EachCFAmt = "";
                                    }
                                    // The direction text is looked up by parameter name; a row
                                    // without a match is dropped.
                                    var fnMkTnDrcCdModel = CaptialDirectionList.Where(n => n.ParmNm == item.FnMkTnDrcCdDes).FirstOrDefault();
                                    if (fnMkTnDrcCdModel != null && !string.IsNullOrEmpty(fnMkTnDrcCdModel.ParVal))
                                    {
                                        item.FnMkTnDrcCd = fnMkTnDrcCdModel.ParVal;

                                        // A start date that does not parse drops the row.
                                        if (item.TxnSrtDtDes.ParseDateTime() != null)
                                        {
                                            item.TxnSrtDt = item.TxnSrtDtDes.ParseDateTime().Value;
                                            // Only dates after the current trade date and no more
                                            // than five years after it are kept; a date equal to
                                            // the trade date, or beyond five years, drops the row.
                                            if (!(item.TxnSrtDt <= fnMkTnDateDt || item.TxnSrtDt > fnMkTnDateDt.AddYears(5)))
                                            {
                                                var rmrkModelArr = item.RmrkDes;
                                                // Remarks are picked from the known remark list by
                                                // parameter name, so unknown remark text is ignored.
                                                item.SelectRmrkList = new ObservableCollection<dynamic>(this.ExStDtlRmrkList.Where(n => rmrkModelArr.Contains(n.ParmNm)));
                                                addCFDtlGroupModels.Add(item);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The combined row count is capped at 3500; above that, none of the
                        // imported rows are added.
                        if (CashFlowList.Count + addCFDtlGroupModels.Count > 3500)
                        {
                            ConfirmMessageBox.Show("提示", "现有现金流数量加导入现金流数量大于3500行,不能新增!");
                            return;
                        }
                    }
                    // Rows are validated after they are added to the grid, so rows with cleared
                    // amounts appear already marked.
                    foreach (CFDtlGroupModel item in addCFDtlGroupModels)
                    {
                        this.CashFlowList.Add(item);
                        item.ValidtionData(CurrencyList.ToList());
                    }
                    // Comparing counts tells whether any row was dropped; if none was, the message
                    // depends only on whether an amount was cleared.
                    if (addCFDtlGroupModels.Count == cfDtlGroupModels.Count)
                    {
                        if (chkAmtIsError)
                        {
                            ConfirmMessageBox.Show("提示", "导入现金流数据成功,系统已自动调整现金流错误栏位！");
                        }
                        else
                        {
                            ConfirmMessageBox.Show("提示", "导入现金流数据成功！");
                        }
                    }
                    else
                    {
                        // Shown whenever at least one imported row was dropped, even if every row
                        // was dropped.
                        ConfirmMessageBox.Show("提示", "现金流数据导入成功，系统已自动删除录入错误数据！");
                    }
                    // Refreshes the frequency grid's currency columns to match the updated cash
                    // flows.
                    this.FreqAddColumnByCcy();
                    // The select-all control is enabled only while the cash-flow grid has at least
                    // one row.
                    this.ChkAllCFIsEnable = (this.CashFlowList != null && this.CashFlowList.Count() > 0);
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "导入现金流失败", true);
            }
        }
        #endregion

    }
}
