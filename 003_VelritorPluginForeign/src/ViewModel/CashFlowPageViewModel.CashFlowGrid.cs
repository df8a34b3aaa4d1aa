/*
 * Drives the cash-flow grid of the page. It imports and exports rows through ExcelHelper, adds
 * rows by hand or from a custom-term service call, deletes checked rows, and keeps a tri-state
 * select-all box and the delete button in step with the row checks. Every change to the set of
 * rows ends in FreqAddColumnByCcy, which adds or removes one template column per currency pair in
 * sumFreqDataGrid, along with the matching dictionary keys on each SumFreqList row. Prices typed
 * into those generated cells are checked on lost focus and then sent to cashFlowBiz. OnAddFreq
 * appends summary-frequency rows that start the day after the previous row ends.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551Z001;
using Allemex.Communication.VO.P8.A0551Z003;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;


namespace Velritor.Plugin.Foreign.ViewModel
{
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        #region excel导入
        /// <summary>
        /// Maps the five spreadsheet headers onto the description properties and EachCFAmt, so
        /// imported rows carry text values while codes such as OrigCcyCd stay unset. On any
        /// exception the error goes to ExManager and the method returns null, so callers must
        /// handle null as well as a list.
        /// </summary>
        public List<CFDtlGroupModel> Excel2CashFlow(string FileName)
        {
            try
            {
                ExcelHelper<CFDtlGroupModel> helper = new ExcelHelper<CFDtlGroupModel>();
                // These headers and property pairs are the same as those in CashFlow2Excel, so a
                // file written by OnOutputCashFlow has the headers this import registers.
                helper.AddColumn("币种", item => item.OrigCcyCdDes, (item, value) => { item.OrigCcyCdDes = value; });
                helper.AddColumn("资金方向", item => item.FnMkTnDrcCdDes, (item, value) => { item.FnMkTnDrcCdDes = value; });
                helper.AddColumn("现金流", item => item.EachCFAmt, (item, value) => { item.EachCFAmt = value; });
                helper.AddColumn("时间", item => item.TxnSrtDtDes, (item, value) => { item.TxnSrtDtDes = value; });
                helper.AddColumn("用途", item => item.RmrkDes, (item, value) => { item.RmrkDes = value; });

                return helper.ImportDataFormat(FileName);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "导入现金流失败", true);
                return null;
            }
        }

        /// <summary>
        /// Refreshes each row's description fields from its codes, then asks for a file name and
        /// exports. Nothing happens when the list is null or empty. The descriptions are rewritten
        /// before the dialog opens, so they stay refreshed even if the user picks no file.
        /// </summary>
        private void OnOutputCashFlow()
        {
            try
            {
                if (CashFlowList != null && CashFlowList.Count > 0)
                {
                    foreach (CFDtlGroupModel Temp in CashFlowList)
                    {
                        // Turns the stored codes into display text: the currency by matching
                        // CcyCd, the direction by matching ParVal.
                        Temp.OrigCcyCdDes = CurrencyList.Where(n => n.CcyCd == Temp.OrigCcyCd).FirstOrDefault().CcyEngCd;
                        Temp.FnMkTnDrcCdDes = CaptialDirectionList.Where(n => n.ParVal == Temp.FnMkTnDrcCd).FirstOrDefault().ParmNm;
                        // Writes the date with slashes in year/month/day order, the same text the
                        // import reads back into TxnSrtDtDes.
                        Temp.TxnSrtDtDes = Temp.TxnSrtDt.Value.ToString("yyyy/MM/dd");
                        // Reset before appending, so repeated exports do not pile up names from
                        // earlier runs.
                        Temp.RmrkDes = "";
                        if (Temp.SelectRmrkList != null && Temp.SelectRmrkList.Count > 0)
                        {
                            foreach (Param par in Temp.SelectRmrkList)
                            {
                                // Every name is followed by a comma, and Trim then strips the
                                // commas at the ends; names A and B give "A,B," and then "A,B".
                                Temp.RmrkDes += par.ParmNm + ",";
                            }
                            if (!string.IsNullOrEmpty(Temp.RmrkDes))
                            {
                                Temp.RmrkDes = Temp.RmrkDes.Trim(',');
                            }
                        }
                    }
                    string sFileName = "";
                    // An empty returned name means no file was chosen, and nothing is exported.
                    sFileName = SaveFileHelper.SaveFileDialog("现金流数据", "excel文档*.xlsx|*.xls");
                    if (!string.IsNullOrEmpty(sFileName))
                    {
                        ExcelHelper<CFDtlGroupModel> helper = new ExcelHelper<CFDtlGroupModel>();
                        CashFlow2Excel(helper);
                        // Exports a list copy of the current rows to one sheet using the columns
                        // just registered.
                        helper.ExportOneSheet(sFileName, CashFlowList.ToList(), "现金流数据");
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "导出现金流失败", true);
            }
        }

        /// <summary>
        /// 生成导出到excel的Helper
        /// </summary>
        private void CashFlow2Excel(ExcelHelper<CFDtlGroupModel> helper)
        {
            helper.AddColumn("币种", item => item.OrigCcyCdDes, (item, value) => { item.OrigCcyCdDes = value; });
            helper.AddColumn("资金方向", item => item.FnMkTnDrcCdDes, (item, value) => { item.FnMkTnDrcCdDes = value; });
            helper.AddColumn("现金流", item => item.EachCFAmt, (item, value) => { item.EachCFAmt = value; });
            helper.AddColumn("时间", item => item.TxnSrtDtDes, (item, value) => { item.TxnSrtDtDes = value; });
            helper.AddColumn("用途", item => item.RmrkDes, (item, value) => { item.RmrkDes = value; });
        }
        #endregion
        #region 自定义期限
        /// <summary>
        /// Opens the CustomTerm dialog modally. Only when the dialog returns true is its request
        /// taken, with AncInd set to "0", and passed to GetCustomTermCashFlow. Each returned
        /// deadline becomes a new row with the fixed codes "840" and "01" and a TxnSrtDt parsed
        /// from TxnDtStrt in yyyyMMdd form.
        /// </summary>
        private void OnCustomTerm()
        {
            CustomTerm customTerm = new CustomTerm();
            CustomTermViewModel customTermViewModel = new CustomTermViewModel("1");
            customTerm.DataContext = customTermViewModel;
            bool? dg = customTerm.ShowDialog();
            // ShowDialog returns a nullable bool; both false and null count as a cancel.
            if (dg.HasValue && dg.Value)
            {
                RequestA0551Z001 req = customTermViewModel.GetRequestZ001;
                req.AncInd = "0";
                List<DeadLineInfo> ReVal = cashFlowBiz.GetCustomTermCashFlow(req);
                if (ReVal != null && ReVal.Count > 0)
                {
                    // The limit is all-or-nothing: 3400 existing rows plus 150 returned makes
                    // 3550, so none are added, while 3400 plus 100 makes exactly 3500 and is
                    // allowed.
                    if ((CashFlowList.Count + ReVal.Count) > 3500)
                    {
                        ConfirmMessageBox.Show("提示", "现有现金流数量加自定义现金流数量大于3500行,不能新增!");
                        return;
                    }
                    CFDtlGroupModel cFDtlGroup = new CFDtlGroupModel();
                    foreach (DeadLineInfo deadline in ReVal)
                    {
                        cFDtlGroup = new CFDtlGroupModel()
                        {
                            OrigCcyCd = "840",
                            FnMkTnDrcCd = "01",
                            TxnSrtDt = deadline.TxnDtStrt.ToNullableDateTime("yyyyMMdd")
                        };
                        CashFlowList.Add(cFDtlGroup);
                    }

                    // Rows now exist, so select-all is enabled, and the summary grid is then
                    // resynced for the new rows' currency.
                    ChkAllCFIsEnable = true;
                    FreqAddColumnByCcy();
                }
            }
        }

        #endregion
        #region 增加删除现金流
        /// <summary>
        /// Refuses once the list holds exactly 3500 rows. Otherwise it inserts a default row just
        /// after the lowest checked row, or appends one when nothing is checked. Where keeps list
        /// order, so the last checked item is the one furthest down. With rows 0 to 4 and rows 1
        /// and 3 checked, index is 4 and the row is inserted there; with row 4 checked, index is 5,
        /// equals Count, and the row is appended.
        /// </summary>
        private void OnAddCashFlow(DataGrid datagrid)
        {
            if (CashFlowList == null)
            {
                CashFlowList = new ObservableCollection<CFDtlGroupModel>();
            }
            if (CashFlowList.Count == 3500)
            {
                ConfirmMessageBox.Show("提示", "现金流已有3500行,不能新增!");
                return;
            }

            // Keeps the checked rows in their CashFlowList order, so the last element is the
            // checked row furthest down.
            List<CFDtlGroupModel> selectPayLGrpList = CashFlowList.Where(n => n.IsChecked == true).ToList();
            if (selectPayLGrpList != null && selectPayLGrpList.Count() > 0)
            {
                CFDtlGroupModel groupmodel = selectPayLGrpList[selectPayLGrpList.Count - 1];
                int index = CashFlowList.ToList().IndexOf(groupmodel) + 1;
                CFDtlGroupModel groupmodel1 = AddInitCashFlow();
                if (index == CashFlowList.Count)
                {
                    CashFlowList.Add(groupmodel1);
                }
                else
                {
                    CashFlowList.Insert(index, groupmodel1);
                }
                ScrollIntoView(datagrid, groupmodel1);
            }
            else
            {
                CFDtlGroupModel filedto = AddInitCashFlow();

                CashFlowList.Add(filedto);
                datagrid.ScrollIntoView(filedto);
            }
            // After an add the list is never empty, so this always enables select-all.
            ChkAllCFIsEnable = CashFlowList == null || CashFlowList.Count() == 0 ? false : true;
            FreqAddColumnByCcy();
        }

        /// <summary>
        /// Default row with the same codes used for custom-term rows, dated one day after
        /// fnMkTnDateDt.
        /// </summary>
        private CFDtlGroupModel AddInitCashFlow()
        {
            return new CFDtlGroupModel()
            {
                OrigCcyCd = "840",
                FnMkTnDrcCd = "01",
                TxnSrtDt = fnMkTnDateDt.AddDays(1)
            };
        }

        /// <summary>
        /// Skips scrolling when the command passes no grid or there is no item.
        /// </summary>
        private void ScrollIntoView(DataGrid datagrid, object obj)
        {
            if (datagrid != null && obj != null)
            {
                datagrid.ScrollIntoView(obj);
            }
        }

        /// <summary>
        /// Builds a new collection from the unchecked rows and assigns it, instead of removing
        /// items in place. Then it clears select-all, disables delete, and resyncs columns so that
        /// currencies left with no rows lose their summary column.
        /// </summary>
        private void OnDelCashFlow()
        {
            if (CashFlowList == null) return;
            List<CFDtlGroupModel> list = new List<CFDtlGroupModel>();
            foreach (var item in CashFlowList)
            {
                if (!item.IsChecked)
                {
                    list.Add(item);
                }
            }
            CashFlowList = new ObservableCollection<CFDtlGroupModel>(list);

            ChkAllCFIsEnable = CashFlowList == null || CashFlowList.Count() == 0 ? false : true;
            IsCashFlowChkAll = false;
            DeleteCashFlowBtnEnable = false;
            FreqAddColumnByCcy();
        }
        #endregion
        #region 现金流选择和全选
        /// <summary>
        /// Recomputes the tri-state header box. Mixed checks give null (indeterminate), all checked
        /// gives true, and none checked gives false. With an empty list both flags are false and
        /// the box is left unchanged. Delete is enabled exactly when at least one row is checked.
        /// </summary>
        private void OnCashFlowChecked()
        {
            if (SelectCashFlow == null) return;
            #region 全选按钮的事件
            bool has_true = CashFlowList.Any(item => item.IsChecked == true);
            bool has_false = CashFlowList.Any(item => item.IsChecked == false);
            if (has_true && has_false)
                IsCashFlowChkAll = null;
            else if (has_true && !has_false)
                IsCashFlowChkAll = true;
            else if (!has_true && has_false)
                IsCashFlowChkAll = false;

            DeleteCashFlowBtnEnable = has_true;
            #endregion
        }

        /// <summary>
        /// An indeterminate header is treated as unchecked, so clicking it while checks are mixed
        /// clears every row. The test below reads the field isCashFlowChkAll rather than the
        /// property.
        /// </summary>
        private void OnSelectAllCashFlow()
        {
            if (IsCashFlowChkAll == null) IsCashFlowChkAll = false;
            if (isCashFlowChkAll == true)
            {
                foreach (var item in CashFlowList)
                {
                    item.IsChecked = true;
                }
                DeleteCashFlowBtnEnable = true;
            }
            else
            {
                foreach (var item in CashFlowList)
                {
                    item.IsChecked = false;
                }
                DeleteCashFlowBtnEnable = false;
            }
        }
        #endregion


        #region 现金流币种改变

        // 现金流币种改变
        public ICommand CurrencyChanged
        {
            get
            {
                // Creates the command on first access and reuses the same instance afterwards.
                if (currencyChanged == null)
                { currencyChanged = new RelayCommand(OnCashFlowCcyChangedAction); }
                return currencyChanged;
            }
        }

        /// <summary>
        /// For each currency with a non-empty CcyEngCd, takes the first currency pair whose name
        /// contains that code. If a currency has no pair, a message is shown and the whole loop
        /// stops, so later currencies are not synced. A column is added when the currency has rows
        /// but no column headed by the pair, and removed in the opposite case.
        /// </summary>
        private void FreqAddColumnByCcy()
        {
            if (sumFreqDataGrid == null) return;
            // 遍历币种表，对于有现金流的币种，增加对应的币对列，并添加列数据到日期中；对于没有的，减少列，减去字典数据
            foreach (var item in CurrencyList)
            {
                if (!string.IsNullOrEmpty(item.CcyEngCd))
                {
                    var items = CashFlowList.Where(n => n.OrigCcyCd == item.CcyCd);
                    var has = items.Count() > 0;
                    var ccyvo = CurrencyPairList.Where(n => n.CcyPairEngShtNm.Contains(item.CcyEngCd)).FirstOrDefault();
                    if (ccyvo == null)
                    {
                        ConfirmMessageBox.Show("没有设置货币" + item.CcyEngCd + "的货币对！");
                        return;
                    }
                    string ccyPair = ccyvo.CcyPairEngShtNm;

                    try
                    {
                        // A column is identified only by its header text equal to the pair name.
                        bool has_column = sumFreqDataGrid.Columns.Any(p => (p.Header != null && p.Header.ToString() == ccyPair));

                        if (has && !has_column)
                        {
                            // 如果有现金流，而且期限中没有的话，新增列，同时将字段字典数据添加进去
                            if (SumFreqList != null)
                            {
                                foreach (var sf in SumFreqList)
                                {
                                    // Every summary row gets the currency's key before the column
                                    // bound to it is added.
                                    sf.AddCcyColoumnKey(item.CcyEngCd);
                                }
                            }
                            // Each cell is a NumberTextBox bound two-way to the row's
                            // CcyColumnDict entry and updated on every keystroke. Tag holds the
                            // pair name so the lost-focus handler knows which pair the text
                            // belongs to.
                            Binding bindTxt1 = new Binding("CcyColumnDict." + item.CcyEngCd) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
                            FrameworkElementFactory textBlockFactory1 = new FrameworkElementFactory(typeof(NumberTextBox));
                            textBlockFactory1.SetBinding(TextBox.TextProperty, bindTxt1);
                            textBlockFactory1.SetValue(TextBox.TagProperty, ccyPair);
                            textBlockFactory1.SetValue(TextBox.HeightProperty, 24.0);
                            textBlockFactory1.SetValue(NumberTextBox.AllowPointProperty, true);
                            textBlockFactory1.SetValue(NumberTextBox.WaterMarkProperty, "--");
                            textBlockFactory1.AddHandler(TextBox.LostFocusEvent, new RoutedEventHandler(numberTxtB_LostFocus));

                            DataTemplate lvicltemp = new DataTemplate();
                            lvicltemp.VisualTree = textBlockFactory1;

                            // The header is set to the pair name, which is what later lookups
                            // compare against.
                            var sfDataGridTC = new DataGridTemplateColumn { Header = ccyPair, Width = 130 };
                            sfDataGridTC.CellTemplate = lvicltemp;
                            sumFreqDataGrid.Columns.Add(sfDataGridTC);
                        }
                        else if (!has && has_column)
                        {
                            // Keys are removed from the rows only when the template column was
                            // actually found and removed.
                            DataGridTemplateColumn col = sumFreqDataGrid.Columns.OfType<DataGridTemplateColumn>().Where(p => (p.Header != null && p.Header.ToString() == ccyPair)).FirstOrDefault();
                            if (col != null)
                            {
                                sumFreqDataGrid.Columns.Remove(col);
                                if (SumFreqList != null)
                                {
                                    foreach (var sf in SumFreqList)
                                    {
                                        sf.RemoveCcyColumnKey(item.CcyEngCd);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Skips empty text. The allowed decimals come from the pair's SpotExrtSnbit, passed to
        /// Object2Int with 0 as the fallback, and 0 also applies when no pair matches. With 4
        /// decimals allowed, "1.23456" fails and the cell is cleared. Text with no point, or with
        /// more than one point, is checked only for a total length above 8, so "123456789" fails.
        /// </summary>
        private void numberTxtB_LostFocus(object sender, RoutedEventArgs e)
        {
            // 在此再处理一次数据效验	1.非空  2.小数点后的位数是否符合
            string targetPrice = (sender as TextBox).Text;
            if (string.IsNullOrEmpty(targetPrice))
            {
                return;
            }
            var currencyPair = (sender as TextBox).Tag as string;
            var ccypairdto = CurrencyPairList.FirstOrDefault(n => n.CcyPairEngShtNm == currencyPair);
            int intdigits = 0;
            if (ccypairdto != null)
            {
                intdigits = ccypairdto.SpotExrtSnbit.Object2Int(0);
            }
            string[] temArr = targetPrice.Split('.');
            // With exactly one point, both parts are checked: more decimals than allowed, or more
            // than 8 integer digits, fails. "5." splits into "5" and an empty part and passes.
            if (temArr.Count() == 2)
            {
                if (temArr[1].Length > intdigits || temArr[0].Length > 8)
                {
                    ConfirmMessageBox.Show("价格小数位不符，请重新输入!");
                    (sender as TextBox).Text = "";
                    return;
                }
            }
            else
            {
                if (targetPrice.Length > 8)
                {
                    ConfirmMessageBox.Show("价格小数位不符，请重新输入!");
                    (sender as TextBox).Text = "";
                    return;
                }
            }

            // Text that passes the length checks goes to TrgtPrcVerification. A PROCSTATUS of "1"
            // only warns about the gap from the market price and keeps the entered text.
            RequestA0551Z003 req = new RequestA0551Z003() { CcyPairEngShtNm = currencyPair, TrgtPrc = targetPrice };
            var ReVal = cashFlowBiz.TrgtPrcVerification(req);
            if (ReVal.PROCSTATUS == "1")
            {
                ConfirmMessageBox.Show("目标价格与目前市场价格偏差较大，请再次确认!");
            }
        }

        /// <summary>
        /// Clears the selected row's amount and then resyncs the summary columns, because the row
        /// may now belong to a different currency.
        /// </summary>
        private void OnCashFlowCcyChangedAction()
        {
            if (SelectCashFlow != null)
            {
                SelectCashFlow.EachCFAmt = "";
            }
            FreqAddColumnByCcy();
        }
        #endregion
        #region 现金流数据
        //现金流数据
        public ICommand CashFlowAmtCommand
        {
            get
            {
                if (cashFlowAmtCommand == null)
                { cashFlowAmtCommand = new RelayCommand(OnCashFlowAmtChange); }
                return cashFlowAmtCommand;
            }
        }

        private void OnCashFlowAmtChange()
        {
            // Only a non-empty amount on the selected row is validated, against a list copy of the
            // currencies.
            if (SelectCashFlow == null || string.IsNullOrEmpty(SelectCashFlow.EachCFAmt)) { return; }
            SelectCashFlow.ValidtionData(CurrencyList.ToList());
        }
        #endregion
        #region 期限列表增加行和删除行两个事件
        public ICommand AddFreqCommand
        {
            get
            {
                // Generic command that passes the summary DataGrid through so the new row can be
                // scrolled into view.
                if (addFreqCommand == null)
                { addFreqCommand = new RelayCommand<DataGrid>(OnAddFreq); }
                return addFreqCommand;
            }
        }

        /// <summary>
        /// 新增行
        /// </summary>
        private void OnAddFreq(DataGrid datagrid)
        {
            // The new row follows the last summary row, or the selected row after
            // DeleteFreqData("1") has been called. The base row must already have an end date and
            // a frequency code. CheckAddCFFrq and ChkDayRuler(false) can block the add, and "99"
            // aborts. SumFreqList and ExchangeFreqList are indexed without a check, so both must
            // hold at least one row.
            ObservableCollection<Param> FreqList = new ObservableCollection<Param>();
            var lastFreqValue = ExchangeFreqList[0].ParVal;
            var lastTime = fnMkTnDateDt;
            var sfGrpModel = SumFreqList[SumFreqList.Count - 1];
            if (SelectSumFreq != null)
            {
                DeleteFreqData("1");
                sfGrpModel = SelectSumFreq;
            }
            if (!sfGrpModel.TxnTmDt.HasValue || string.IsNullOrEmpty(sfGrpModel.CFSmyFrqCd))
            {
                ConfirmMessageBox.Show("提示", "请将已有行数据填写完整！");
                return;
            }
            if (!CheckAddCFFrq()) return;
            var res = ChkDayRuler(false);
            if (res == "99") return;
            lastFreqValue = sfGrpModel.CFSmyFrqCd;
            lastTime = sfGrpModel.TxnTmDt.Value;

            DateTime nexttime = lastTime.AddDays(1);
            Param freq = new Param();
            var runtype = res;
            // A ChkDayRuler result of "1" forces frequency "02" and "2" forces "03"; any other
            // result keeps the base row's frequency.
            if (runtype == "1")
            {
                freq = ExchangeFreqList.Where(n => n.ParVal == "02").FirstOrDefault();
            }
            else if (runtype == "2")
            {
                freq = ExchangeFreqList.Where(n => n.ParVal == "03").FirstOrDefault();
            }
            else
            {
                freq = ExchangeFreqList.Where(n => n.ParVal == lastFreqValue).FirstOrDefault();
            }
            FreqList = NextRowFreqList(freq, nexttime);
            // RowID is the count before Add, so with three existing rows the new row gets 3. Its
            // end date comes from CalculateTxnTmDt applied once to the chosen frequency from the
            // new start date.
            CFFrqGroupModel groupmodel = new CFFrqGroupModel()
            {
                RowID = SumFreqList.Count,
                CFSmyFrqCd = freq.ParVal,
                FreqList = FreqList,
                TxnSrtDt = nexttime,
                TxnTmDt = CalculateTxnTmDt(freq.ParVal, nexttime, 1),//记录叠加后的期限日期
            };
            SumFreqList.Add(groupmodel);
            ScrollIntoView(datagrid, groupmodel);
        }
        #endregion

    }
}
