/*
 * Adds, deletes and exports the rows of three transaction grids held in FwdTxnGrpList,
 * PdWtTxnGrpList and PdWtPrtflTxnGrpList, with TransactionType "1", "2" or "3" choosing which list
 * the add and delete commands act on. Adding inserts a prefilled row after the last checked row,
 * or appends one when nothing is checked, then scrolls the given DataGrid to it and enables the
 * matching select-all flag. Rows in PdWtPrtflTxnGrpList form contiguous groups: a head row with
 * IsSubData false, then its sub rows. Adding after a checked row, and every delete, re-derive
 * PdWtPrtflID from row positions so the members of a group share one ID. Export maps each list to
 * flat export models, turning code values into ParmNm text, and writes three sheets into one
 * workbook. Choosing a currency pair on a FwdTxnGrpList or PdWtTxnGrpList row clears that row's
 * amounts and prices unless its IsTeltevanData is set.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using LiveCharts;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        #region [未到期交易上载及下载]
        public ICommand AddUnExTransCommand
        {
            get
            {
                // The command is created on the first get and cached in addUnExTransCommand, so
                // every later read returns the same instance.
                return this.addUnExTransCommand ?? (this.addUnExTransCommand = new RelayCommand(this.OnAddUnExTrans));
            }
        }
        /// <summary>
        /// Builds three lists of export models from the current grid rows and writes them into one
        /// workbook at a path the user picks, as sheets named 远期, 期权 and 期权组合. The suggested file
        /// name ends with a 14-digit yyyyMMddHHmmss stamp of the current time.
        /// </summary>
        private void OnExportUnExTransAction()
        {
            string toFilePath = SaveFileHelper.SaveFileDialog($"未到期交易数据下载{DateTime.Now.ToString("yyyyMMddHHmmss")}", "excel文档*.xlsx|*.xls");
            // A blank or whitespace path from the dialog ends the method without writing anything
            // and without reporting an error.
            if (!string.IsNullOrWhiteSpace(toFilePath))
            {
                try
                {
                    // When its source collection is null or has no rows, a list stays empty, and
                    // ExportArrSheet is still called for that sheet with the empty list.
                    List<FwdTxnExportModel> fwdList = new List<FwdTxnExportModel>();
                    if (this.FwdTxnGrpList != null && this.FwdTxnGrpList.Count > 0)
                    { 
                        foreach (var item in this.FwdTxnGrpList)
                        {
                            FwdTxnExportModel exportModel = new FwdTxnExportModel();
                            //币对
                            exportModel.CcyPairEngShtNm = item.CcyPairEngShtNm;
                            //交易方向
                            Param paramFnMkTnDrcCd = this.FnMktBsnTpCdList.FirstOrDefault(n => n.ParVal == item.FnMktBsnTpCd);
                            // Direction text comes from FnMktBsnTpCdList matched on FnMktBsnTpCd,
                            // while the option lists below use FnMkTnDrcCdList and FnMkTnDrcCd.
                            // FirstOrDefault takes the first ParVal match, and a code with no
                            // match leaves FnMkTnDrc unset.
                            if (paramFnMkTnDrcCd != null)
                            {
                                exportModel.FnMkTnDrc = paramFnMkTnDrcCd.ParmNm;
                            }
                            //交易日期
                            if (item.TXNDT != null)
                            {
                                // A null date and DateTime.MinValue both leave the column unset,
                                // so a default date is never printed as 0001/01/01. In the format
                                // string the slash is replaced by the current culture's date
                                // separator.
                                if (item.TXNDT.Value != DateTime.MinValue)
                                {
                                    exportModel.TXNDT = item.TXNDT.Value.ToString("yyyy/MM/dd");
                                }
                            }
                            //近端澄清日期
                            if (item.DstlDlvDt != null)
                            {
                                if (item.DstlDlvDt.Value != DateTime.MinValue)
                                {
                                    // The NrEndDlvDt column is filled from the row's DstlDlvDt,
                                    // not from its NrEndDlvDt.
                                    exportModel.NrEndDlvDt = item.DstlDlvDt.Value.ToString("yyyy/MM/dd");
                                }
                            }
                            //净额清算外币金额
                            exportModel.ExgSetlFrnCyAmt = item.ExgSetlFrnCyAmt;
                            //货币对客户即期
                            exportModel.SpotPrc = item.SpotPrc;
                            //货币对客户远掉差
                            exportModel.FrCltFxTnCstSwpPtNum = item.FrCltFxTnCstSwpPtNum;
                            //货币对客户远期
                            exportModel.FwdPrc = item.FwdPrc;
                            fwdList.Add(exportModel);
                        }
                    }
                    List<PdWtTxnExportModel> pdWtTxnExportList = new List<PdWtTxnExportModel>();
                    if (this.PdWtTxnGrpList != null && this.PdWtTxnGrpList.Count > 0)
                    {
                        foreach (var item in this.PdWtTxnGrpList)
                        {
                            PdWtTxnExportModel exportModel = new PdWtTxnExportModel();
                            //币对
                            exportModel.CcyPairEngShtNm = item.CcyPairEngShtNm;
                            // Business type text and direction text are looked up separately, so
                            // either one can stay empty in the export when its code has no match
                            // in its list.
                            Param paramPdWtBsnTpCd = this.PdWtBsnTpCdList.FirstOrDefault(p => p.ParVal == item.PdWtBsnTpCd);
                            if (paramPdWtBsnTpCd != null)
                            {
                                exportModel.PdWtBsnTp = paramPdWtBsnTpCd.ParmNm;
                            }
                            Param paramFnMkTnDrcCd = this.FnMkTnDrcCdList.FirstOrDefault(n => n.ParVal == item.FnMkTnDrcCd);
                            if (paramFnMkTnDrcCd != null)
                            {
                                exportModel.FnMkTnDrc = paramFnMkTnDrcCd.ParmNm;
                            }
                            //交易日期
                            if (item.TXNDT != null)
                            {
                                if (item.TXNDT.Value != DateTime.MinValue)
                                {
                                    exportModel.TXNDT = item.TXNDT.Value.ToString("yyyy/MM/dd");
                                }
                            }
                            //期权到期日
                            if (item.PrdWgtExpDt != null)
                            {
                                if (item.PrdWgtExpDt.Value != DateTime.MinValue)
                                {
                                    exportModel.PrdWgtExpDt = item.PrdWgtExpDt.Value.ToString("yyyy/MM/dd");
                                }
                            }
                            //客户货币对外币1金额
                            exportModel.FrCltFxTnCcy1Amt = item.FrCltFxTnCcy1Amt;
                            //客户货币对外币2金额
                            exportModel.FrCltFxTnCcys2Amt = item.FrCltFxTnCcy2Amt;
                            //当日即期价格
                            exportModel.SpotPrc = item.SpotPrc;
                            //期权交易执行价格
                            exportModel.ExecPrc = item.ExecPrc;
                            //期权费用金额
                            exportModel.PdWtFeeAmt = item.PdWtFeeAmt;
                            //客户期权费率
                            exportModel.CstPdWtFeePnt = item.CstPdWtFeePnt;
                            pdWtTxnExportList.Add(exportModel);
                        }
                    }
                    List<PdWtPrtflTxnExportModel> pdWtPrtflTxnExportList = new List<PdWtPrtflTxnExportModel>();
                    if (this.PdWtPrtflTxnGrpList != null && this.PdWtPrtflTxnGrpList.Count > 0)
                    {
                        foreach (var item in this.PdWtPrtflTxnGrpList)
                        {
                            PdWtPrtflTxnExportModel exportModel = new PdWtPrtflTxnExportModel();
                            // Currency pair and strategy text are written only for head rows
                            // (IsSubData false). Sub rows of a group export with those columns
                            // empty and are tied to their head only through RowID, which holds the
                            // shared PdWtPrtflID.
                            if (item.IsSubData == false)
                            {
                                //币对
                                exportModel.CcyPairEngShtNm = item.CcyPairEngShtNm;
                                //组合策略
                                Param paramPdWtPrtflCtCd = this.CombinationTypeList.FirstOrDefault(n => n.ParVal == item.PdWtPrtflCtCd);
                                // Strategy text comes from CombinationTypeList, matched on
                                // PdWtPrtflCtCd.
                                if (paramPdWtPrtflCtCd != null)
                                {
                                    exportModel.PdWtPrtflCt = paramPdWtPrtflCtCd.ParmNm;
                                }
                            }
                            //组合标识
                            exportModel.RowID = item.PdWtPrtflID;
                            //业务种类
                            Param paramPdWtBsnTpCd = this.PdWtBsnTpCdList.FirstOrDefault(n => n.ParVal == item.PdWtBsnTpCd);
                            if (paramPdWtBsnTpCd != null)
                            {
                                exportModel.PdWtBsnTp = paramPdWtBsnTpCd.ParmNm;
                            }
                            //交易方向
                            Param paramFnMkTnDrcCd = this.FnMkTnDrcCdList.FirstOrDefault(n => n.ParVal == item.FnMkTnDrcCd);
                            if (paramFnMkTnDrcCd != null)
                            {
                                exportModel.FnMkTnDrc = paramFnMkTnDrcCd.ParmNm;
                            }
                            //交易日期
                            if (item.TXNDT != null)
                            {
                                if (item.TXNDT.Value != DateTime.MinValue)
                                {
                                    exportModel.TXNDT = item.TXNDT.Value.ToString("yyyy/MM/dd");
                                }
                            }
                            //期权到期日
                            if (item.PrdWgtExpDt != null)
                            {
                                if (item.PrdWgtExpDt.Value != DateTime.MinValue)
                                {
                                    exportModel.PrdWgtExpDt = item.PrdWgtExpDt.Value.ToString("yyyy/MM/dd");
                                }
                            }
                            //客户货币对外币1金额
                            exportModel.FrCltFxTnCcy1Amt = item.FrCltFxTnCcy1Amt;
                            //客户货币对外币2金额
                            exportModel.FrCltFxTnCcys2Amt = item.FrCltFxTnCcy2Amt;
                            //当日即期价格
                            exportModel.SpotPrc = item.SpotPrc;
                            //期权交易执行价格
                            exportModel.ExecPrc = item.ExecPrc;
                            //期权费用金额
                            exportModel.PdWtFeeAmt = item.PdWtFeeAmt;
                            //客户期权费率
                            exportModel.CstPdWtFeePnt = item.CstPdWtFeePnt;
                            pdWtPrtflTxnExportList.Add(exportModel);
                        }
                    }
                    //远期信息
                    List<Column<FwdTxnExportModel>> fwdSource = this.CreateFwdTxnPortColumn();
                    //期权信息
                    List<Column<PdWtTxnExportModel>> pdWtTxnSource = this.CreatePdWtTxnPortColumn();
                    //期权组合信息
                    List<Column<PdWtPrtflTxnExportModel>> pdWtPrtflTxnSource = this.CreatePdWtPrtflTxnPortColumn();
                    // All three sheets are written through the same helper before Save. Each sheet
                    // keeps the collection order of its source rows.
                    ExcelArrHelper excelArrHelper = new ExcelArrHelper(toFilePath);
                    //下载远期信息
                    excelArrHelper.ExportArrSheet<FwdTxnExportModel>("远期", fwdSource, fwdList);
                    //下载期权信息
                    excelArrHelper.ExportArrSheet<PdWtTxnExportModel>("期权", pdWtTxnSource, pdWtTxnExportList);
                    //下载期权组合信息
                    excelArrHelper.ExportArrSheet<PdWtPrtflTxnExportModel>("期权组合", pdWtPrtflTxnSource, pdWtPrtflTxnExportList);
                    // Save is reached only if all three ExportArrSheet calls succeed. Any
                    // exception while building or writing goes to ExManager with the 下载失败 message
                    // and a new message window, and is not passed to the caller.
                    excelArrHelper.Save();
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "未到期交易数据下载失败", new ExceptonMessageWindow());
                }
            }
        }

        /// <summary>
        /// A TransactionType other than "1", "2" or "3" makes the command do nothing. Each branch
        /// passes the DataGrid field of its list so the new row can be scrolled into view.
        /// </summary>
        private void OnAddUnExTrans()
        {
            if (this.TransactionType == "1")
            {
                this.AddFwdData(this._fwdTxnGrpDataGrid);
            }
            else if (this.TransactionType == "2")
            {
                this.AddPdWtTxnData(this._pdWtTxnGrpDataGrid);
            }
            else if (this.TransactionType == "3")
            {
                this.AddPdWtPrtflTxnData(this._pdWtPrtflTxnGrpDataGrid);
            }
        }

        /// <summary>
        /// 新增远期分组
        /// </summary>
        /// <param name="datagrid"></param>
        private void AddFwdData(DataGrid datagrid)
        {
            // A null list is replaced with an empty one first, so the rest of the method can
            // insert into it without null checks.
            if (this.FwdTxnGrpList == null)
            {
                this.FwdTxnGrpList = new ObservableCollection<FwdTxnGrpModel>();
            }
            // Where keeps collection order, so the last element of this result is the checked row
            // that sits lowest in the grid.
            List<FwdTxnGrpModel> fwdList = this.FwdTxnGrpList.Where(n => n.IsChecked == true).ToList();
            if (fwdList != null && fwdList.Count() > 0)
            {
                FwdTxnGrpModel model = fwdList[fwdList.Count - 1];
                // The new row goes directly below that row. With rows A, B, C and only B checked,
                // IndexOf gives 1 and index is 2, so the row lands between B and C. With C
                // checked, index equals Count and the row is appended.
                int index = this.FwdTxnGrpList.ToList().IndexOf(model) + 1;
                FwdTxnGrpModel addModel = this.NewInitFwdTxnGrpModel();
                if (index == this.FwdTxnGrpList.Count)
                {
                    this.FwdTxnGrpList.Add(addModel);
                }
                else
                {
                    this.FwdTxnGrpList.Insert(index, addModel);
                }
                ScrollIntoView(datagrid, addModel);
            }
            else
            {
                // With nothing checked, the new row is always appended at the end.
                FwdTxnGrpModel addModel = this.NewInitFwdTxnGrpModel();
                this.FwdTxnGrpList.Add(addModel);
                ScrollIntoView(datagrid, addModel);
            }
            // The list now holds at least one row, so the select-all checkbox can be enabled.
            this.ChkAllFwdTxnIsEnable = true;
        }

        /// <summary>
        /// 新增远期分组数据
        /// </summary>
        /// <returns></returns>
        private FwdTxnGrpModel NewInitFwdTxnGrpModel()
        {
            // Every new row gets the same defaults: pair USD/CNY, both codes "01", trade date
            // fnMkTnDateDt, and both delivery dates one day after it.
            FwdTxnGrpModel fwdTxn = new FwdTxnGrpModel();
            fwdTxn.CstID = this.CstID;
            fwdTxn.CcyPairEngShtNm = "USD/CNY";
            fwdTxn.FnMktBsnTpCd = "01";
            fwdTxn.FnMkTnDrcCd = "01";
            fwdTxn.TXNDT = this.fnMkTnDateDt;
            fwdTxn.NrEndDlvDt = this.fnMkTnDateDt.AddDays(1);
            fwdTxn.DstlDlvDt = this.fnMkTnDateDt.AddDays(1);
            return fwdTxn;
        }

        /// <summary>
        /// 新增期权交易分组
        /// </summary>
        /// <param name="datagrid"></param>
        private void AddPdWtTxnData(DataGrid datagrid)
        {
            // Uses the same null guard and the same rule for placing the new row as AddFwdData,
            // applied to PdWtTxnGrpList.
            if (this.PdWtTxnGrpList == null)
            {
                this.PdWtTxnGrpList = new ObservableCollection<PdWtTxnGrpModel>();
            }
            List<PdWtTxnGrpModel> pdWtTxnList = this.PdWtTxnGrpList.Where(n => n.IsChecked == true).ToList();
            if (pdWtTxnList != null && pdWtTxnList.Count() > 0)
            {
                PdWtTxnGrpModel model = pdWtTxnList[pdWtTxnList.Count - 1];
                int index = this.PdWtTxnGrpList.ToList().IndexOf(model) + 1;
                PdWtTxnGrpModel addModel = this.NewInitPdWtTxnGrpModel();
                if (index == this.PdWtTxnGrpList.Count)
                {
                    this.PdWtTxnGrpList.Add(addModel);
                }
                else
                {
                    this.PdWtTxnGrpList.Insert(index, addModel);
                }
                ScrollIntoView(datagrid, addModel);
            }
            else
            {
                PdWtTxnGrpModel addModel = this.NewInitPdWtTxnGrpModel();
                this.PdWtTxnGrpList.Add(addModel);
                ScrollIntoView(datagrid, addModel);
            }
            this.ChkAllPdWtIsEnable = true;
        }

        /// <summary>
        /// 新增期权交易数据
        /// </summary>
        /// <returns></returns>
        private PdWtTxnGrpModel NewInitPdWtTxnGrpModel()
        {
            // Defaults set PdWtPrtflID and PdWtPrtflInd to "0", business type to "10", direction
            // to "01", trade date to fnMkTnDateDt and expiry to one day after it.
            PdWtTxnGrpModel pdWtTxn = new PdWtTxnGrpModel();
            pdWtTxn.CstID = this.CstID;
            pdWtTxn.CcyPairEngShtNm = "USD/CNY";
            pdWtTxn.PdWtPrtflID = "0";
            pdWtTxn.PdWtPrtflInd = "0";
            pdWtTxn.PdWtBsnTpCd = "10";
            pdWtTxn.FnMkTnDrcCd = "01";
            pdWtTxn.TXNDT = this.fnMkTnDateDt; 
            pdWtTxn.PrdWgtExpDt = this.fnMkTnDateDt.AddDays(1);
            return pdWtTxn;
        }

        /// <summary>
        /// Adds one two-row group to PdWtPrtflTxnGrpList. The head row has IsSubData false, sub ID
        /// "1", business type "10" and direction "02". The sub row has IsSubData true, sub ID "2",
        /// business type "11" and direction "01". Both rows go through SetComboxList before they
        /// enter the collection.
        /// </summary>
        private void AddPdWtPrtflTxnData(DataGrid datagrid)
        {

            if (this.PdWtPrtflTxnGrpList == null)
            {
                this.PdWtPrtflTxnGrpList = new ObservableCollection<PdWtPrtflTxnGrpModel>();
            }
            List<PdWtPrtflTxnGrpModel> pdWtPrtflTxnList = this.PdWtPrtflTxnGrpList.Where(n => n.IsChecked == true).ToList();
            if (pdWtPrtflTxnList != null && pdWtPrtflTxnList.Count > 0)
            {
                PdWtPrtflTxnGrpModel model = pdWtPrtflTxnList[pdWtPrtflTxnList.Count - 1];
                // The pair of rows is placed right after the last checked row, which is found the
                // same way as in AddFwdData.
                int index = this.PdWtPrtflTxnGrpList.ToList().IndexOf(model) + 1;
                string newPdWtPrtflID = "0";
                if (this.PdWtPrtflTxnGrpList.Count > 0)
                {
                    // Convert.ToInt32 throws a FormatException if that row's PdWtPrtflID is not an
                    // integer string. On this path the value computed here is overwritten by the
                    // renumbering loop below in any case.
                    newPdWtPrtflID = (Convert.ToInt32(model.PdWtPrtflID) + 1).ToString();
                }
                PdWtPrtflTxnGrpModel addPdWtPrtflTxnGrpModel = this.NewInitPdWtPrtflTxnGrpModel(false, newPdWtPrtflID, "10", "1", "02");
                PdWtPrtflTxnGrpModel addPdWtPrtflTxnSubGrpModel = this.NewInitPdWtPrtflTxnGrpModel(true, newPdWtPrtflID, "11", "2", "01");

                this.SetComboxList(addPdWtPrtflTxnGrpModel);
                this.SetComboxList(addPdWtPrtflTxnSubGrpModel);

                // The head row is added before the sub row, so the sub row always directly follows
                // its head.
                if (index == this.PdWtPrtflTxnGrpList.Count)
                {
                    this.PdWtPrtflTxnGrpList.Add(addPdWtPrtflTxnGrpModel);
                    this.PdWtPrtflTxnGrpList.Add(addPdWtPrtflTxnSubGrpModel);
                }
                else
                {
                    this.PdWtPrtflTxnGrpList.Insert(index, addPdWtPrtflTxnGrpModel);
                    this.PdWtPrtflTxnGrpList.Insert(index + 1, addPdWtPrtflTxnSubGrpModel);
                }
                // Renumbers every row by position. At a group's first row (i == addVal), the group
                // size is 3 if PdWtPrtflCtCd is "09" and 2 otherwise, and newID goes up only after
                // the group's last row. Example, a 2-row group then a 3-row "09" group: rows 0-1
                // get ID 0 and newID becomes 1 at row 1; rows 2-4 get ID 1 and newID becomes 2 at
                // row 4. This relies on groups being contiguous and starting with their head row.
                int newID = 0; int i = 0; int rowNum = 2; int addVal = 0;
                foreach (var item in this.PdWtPrtflTxnGrpList)
                {
                    item.PdWtPrtflID = newID.ToString();
                    if (i == addVal)
                    {
                        if (item.PdWtPrtflCtCd == "09")
                        {
                            rowNum = 3;
                        }
                        else
                        {
                            rowNum = 2;
                        }
                        addVal = i + rowNum;
                    }
                    else if (i == (addVal - 1))
                    {
                        newID += 1;
                    }
                    i++;
                }
                // The view scrolls to the sub row, which is the second of the two rows added.
                ScrollIntoView(datagrid, addPdWtPrtflTxnSubGrpModel);
            }
            else
            {
                // With nothing checked, the new group's ID is one more than the last row's
                // PdWtPrtflID, or "0" for an empty list. No renumbering runs on this path.
                string newPdWtPrtflID = "0";
                if (this.PdWtPrtflTxnGrpList.Count > 0)
                {
                    newPdWtPrtflID = (Convert.ToInt32(this.PdWtPrtflTxnGrpList[this.PdWtPrtflTxnGrpList.Count - 1].PdWtPrtflID) + 1).ToString();
                }
                PdWtPrtflTxnGrpModel addPdWtPrtflTxnGrpModel = this.NewInitPdWtPrtflTxnGrpModel(false, newPdWtPrtflID, "10", "1", "02");
                PdWtPrtflTxnGrpModel addPdWtPrtflTxnSubGrpModel = this.NewInitPdWtPrtflTxnGrpModel(true, newPdWtPrtflID, "11", "2", "01");

                this.SetComboxList(addPdWtPrtflTxnGrpModel);
                this.SetComboxList(addPdWtPrtflTxnSubGrpModel);

                // The head row is appended before the sub row, which keeps the new group
                // contiguous at the end of the list.
                this.PdWtPrtflTxnGrpList.Add(addPdWtPrtflTxnGrpModel);
                this.PdWtPrtflTxnGrpList.Add(addPdWtPrtflTxnSubGrpModel);
                ScrollIntoView(datagrid, addPdWtPrtflTxnSubGrpModel);
            }
            this.ChkAllPdWtPrtflIsEnable = true;
        }

        /// <summary>
        /// 新增期权组合数据
        /// </summary>
        /// <returns></returns>
        private PdWtPrtflTxnGrpModel NewInitPdWtPrtflTxnGrpModel(bool isSubData, string pdWtPrtflID, string pdWtBsnTpCd, string pdWtPrtflSubID, string fnMkTnDrcCd)
        {
            // Both rows of a new group get strategy code "07", so the renumbering loop treats them
            // as a 2-row group. PdWtPrtflInd is "1" here, while rows from NewInitPdWtTxnGrpModel
            // get "0".
            PdWtPrtflTxnGrpModel pdWtPrtflTxn = new PdWtPrtflTxnGrpModel();
            pdWtPrtflTxn.IsChecked = false;
            pdWtPrtflTxn.IsSubData = isSubData;
            pdWtPrtflTxn.CstID = this.CstID;
            pdWtPrtflTxn.CcyPairEngShtNm = "USD/CNY";
            pdWtPrtflTxn.PdWtPrtflCtCd = "07";
            pdWtPrtflTxn.PdWtPrtflID = pdWtPrtflID;
            pdWtPrtflTxn.PdWtPrtflInd = "1";
            pdWtPrtflTxn.PdWtPrtflSubID = pdWtPrtflSubID;
            pdWtPrtflTxn.PdWtBsnTpCd = pdWtBsnTpCd;
            pdWtPrtflTxn.FnMkTnDrcCd = fnMkTnDrcCd;
            pdWtPrtflTxn.TXNDT = this.fnMkTnDateDt;
            pdWtPrtflTxn.PrdWgtExpDt = this.fnMkTnDateDt.AddDays(1);
            pdWtPrtflTxn.IsFnMkTnDrcCd = false;
            return pdWtPrtflTxn;
        }
        #endregion

        #region [删除未到期交易]
        public ICommand DelUnExTransCommand
        {
            get
            {
                // Created on the first get and cached, in the same way as AddUnExTransCommand.
                return this.delUnExTransCommand ?? (this.delUnExTransCommand = new RelayCommand(this.OnDelUnExTrans));
            }
        }

        /// <summary>
        /// Deletes the checked rows of the list chosen by TransactionType. It then clears
        /// DelTransBtnEnable and the matching select-all flag, and enables select-all only if rows
        /// remain.
        /// </summary>
        private void OnDelUnExTrans()
        {
            if (this.TransactionType == "1")
            {
                // For FwdTxnGrpList the rows kept are the unchecked ones. They are copied into a
                // new ObservableCollection that replaces the property, rather than being removed
                // from the old one.
                List<FwdTxnGrpModel> delFwdList = new List<FwdTxnGrpModel>();
                foreach (var item in this.FwdTxnGrpList)
                {
                    if (item.IsChecked == false)
                    {
                        delFwdList.Add(item);
                    }
                }
                this.FwdTxnGrpList = new ObservableCollection<FwdTxnGrpModel>(delFwdList);
                this.ChkAllFwdTxnIsEnable = this.FwdTxnGrpList.Count() > 0 ? true : false;
                this.DelTransBtnEnable = false;
                this.IsFwdTxnChkAll = false;
            }
            else if (this.TransactionType == "2")
            {
                // PdWtTxnGrpList is rebuilt the same way, from its unchecked rows into a new
                // collection.
                List<PdWtTxnGrpModel> delPdWtTxnList = new List<PdWtTxnGrpModel>();
                foreach (var item in this.PdWtTxnGrpList)
                {
                    if (item.IsChecked == false)
                    {
                        delPdWtTxnList.Add(item);
                    }
                }
                this.PdWtTxnGrpList = new ObservableCollection<PdWtTxnGrpModel>(delPdWtTxnList);
                this.ChkAllPdWtIsEnable = this.PdWtTxnGrpList.Count() > 0 ? true : false;
                this.DelTransBtnEnable = false;
                this.IsPdWtChkAll = false;
            }
            else if (this.TransactionType == "3")
            {
                // Here only a checked head row (IsSubData false) leads to deletion, and it takes
                // every row that shares its PdWtPrtflID. A checked sub row on its own removes
                // nothing.
                List<PdWtPrtflTxnGrpModel> delPdWtPrtflTxnList = new List<PdWtPrtflTxnGrpModel>();
                foreach (var item in this.PdWtPrtflTxnGrpList)
                {
                    if (item.IsSubData == false)
                    {
                        if (item.IsChecked == true)
                        {
                            // The Where query is enumerated here, inside the outer loop but before
                            // any Remove call, so the collection is not changed while it is being
                            // iterated.
                            var result = this.PdWtPrtflTxnGrpList.Where(n => n.PdWtPrtflID == item.PdWtPrtflID);
                            if (result != null && result.Count() > 0)
                            {
                                foreach (var model in result)
                                {
                                    delPdWtPrtflTxnList.Add(model);
                                }
                            }
                        }
                    }
                }
                if (delPdWtPrtflTxnList != null && delPdWtPrtflTxnList.Count() > 0)
                {
                    // Rows are removed in place from the existing collection, while the other two
                    // types get a new collection.
                    foreach (var item in delPdWtPrtflTxnList)
                    {
                        this.PdWtPrtflTxnGrpList.Remove(item);
                    }
                }
                // The remaining groups are renumbered from 0 with the same position rule as in
                // AddPdWtPrtflTxnData, so the IDs stay consecutive. For example, deleting group 1
                // of groups 0, 1 and 2 turns the old group 2 into group 1.
                if (this.PdWtPrtflTxnGrpList != null && this.PdWtPrtflTxnGrpList.Count > 0)
                {
                    int newID = 0; int i = 0; int rowNum = 2; int addVal = 0;
                    foreach (var item in this.PdWtPrtflTxnGrpList)
                    {
                        item.PdWtPrtflID = newID.ToString();
                        if (i == addVal)
                        {
                            if (item.PdWtPrtflCtCd == "09")
                            {
                                rowNum = 3;
                            }
                            else
                            {
                                rowNum = 2;
                            }
                            addVal = i + rowNum;
                        }
                        else if (i == (addVal - 1))
                        {
                            newID += 1;
                        }
                        i++;
                    }
                }
                this.ChkAllPdWtPrtflIsEnable = this.PdWtPrtflTxnGrpList.Count > 0 ? true : false;
                this.DelTransBtnEnable = false;
                this.IsPdWtPrtflChkAll = false;
            }
        }
        #endregion

        #region [勾选交易分组查询]
        public ICommand SelectFwdTxnGrpCcyPairCommand
        {
            get
            {
                // This is a generic RelayCommand: the command parameter arrives as the
                // FwdTxnGrpModel row whose pair was changed.
                return this.selectFwdTxnGrpCcyPairCommand ?? (this.selectFwdTxnGrpCcyPairCommand = new RelayCommand<FwdTxnGrpModel>(this.OnSelectCcyPairFwd));
            }
        }
        private void OnSelectCcyPairFwd(FwdTxnGrpModel selFwdTxnGrpModel)
        {
            // A null parameter is ignored, and the row is left unchanged.
            if (selFwdTxnGrpModel != null)
            {
                // Changing the pair clears the amounts and prices only for rows where
                // IsTeltevanData is false. Rows with that flag keep their values.
                if (selFwdTxnGrpModel.IsTeltevanData == false)
                {
                    selFwdTxnGrpModel.ExgSetlFrnCyAmt = "";
                    selFwdTxnGrpModel.SpotPrc = "";
                    selFwdTxnGrpModel.FrCltFxTnCstSwpPtNum = "";
                    selFwdTxnGrpModel.FwdPrc = "";
                }
            }
        }

        public ICommand SelectPdWtTxnGrpCcyPairCommand
        {
            get
            {
                // The parameter is the PdWtTxnGrpModel row; the handler ignores null.
                return this.selectPdWtTxnGrpCcyPairCommand ?? (this.selectPdWtTxnGrpCcyPairCommand = new RelayCommand<PdWtTxnGrpModel>(this.OnSelectCcyPairPdWtTxn));
            }
        }
        private void OnSelectCcyPairPdWtTxn(PdWtTxnGrpModel selPdWtTxnGrpModel)
        {
            if (selPdWtTxnGrpModel != null)
            {
                // Same rule for options: rows with IsTeltevanData false get both amounts, spot,
                // fee rate, fee amount and strike cleared.
                if (selPdWtTxnGrpModel.IsTeltevanData == false)
                {
                    selPdWtTxnGrpModel.FrCltFxTnCcy1Amt = "";
                    selPdWtTxnGrpModel.FrCltFxTnCcy2Amt = "";
                    selPdWtTxnGrpModel.SpotPrc = "";
                    selPdWtTxnGrpModel.CstPdWtFeePnt = "";
                    selPdWtTxnGrpModel.PdWtFeeAmt = "";
                    selPdWtTxnGrpModel.ExecPrc = "";
                }
            }
        }
        public ICommand SelectCcyPairCommand
        {
            get
            {
                // Portfolio rows are passed to OnSelectCcyPair. The command is cached in
                // selectCcyPair on the first get.
                return this.selectCcyPair ?? (this.selectCcyPair = new RelayCommand<PdWtPrtflTxnGrpModel>(this.OnSelectCcyPair));
            }
        }
        #endregion
    }
}
