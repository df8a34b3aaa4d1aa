/*
 * Manages the summary frequency rows (SumFreqList) of the cash flow page. It decides which
 * frequencies a following row may use, derives a row's end date from its start date and frequency
 * code, and checks end dates against a window that ends one day before four years after
 * fnMkTnDateDt. View commands delete rows, change a row's frequency, edit its end date, rebuild
 * the list and import data. The frequency-change and end-date commands first drop every row after
 * the selected one. Validation reports through message boxes and returns string codes: "0"
 * accepted, "99" rejected, and "1" in one day-frequency case.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Velritor.Plugin.Foreign.Model;
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 现金流演示界面
    /// </summary>
    public partial class CashFlowPageViewModel : BasePanelItemViewModel
    {
        #region 属性

        /// <summary>
        /// 得到后续所有频率
        /// </summary>
        /// <param name="freqTp"></param>
        /// <param name="TxnSrtDt"></param>
        /// <returns></returns>
        private ObservableCollection<Param> NextRowFreqList(Param freqTp, DateTime TxnSrtDt)
        {
            // A null freqTp yields an empty list. Otherwise the result keeps only ExchangeFreqList
            // entries whose SeqNo is at least freqTp's, in their original order.
            var newList = new ObservableCollection<Param>();
            if (freqTp != null)
            {
                var seqNo = Convert.ToInt32(freqTp.SeqNo);
                foreach (var fs in ExchangeFreqList)
                {
                    // Month, quarter and year codes ("02", "03", "04") are offered only when
                    // TxnSrtDt begins such a period, so the new row can end on a period end. Every
                    // other code passes once the SeqNo test holds.
                    if (Convert.ToInt32(fs.SeqNo) >= seqNo)
                    {
                        //特殊情况，当前区间是月季年或者是季年，则新增只能是年或者是季
                        if (fs.ParVal == "02") //月
                        {
                            if (TxnSrtDt.Day == 1)
                            {
                                newList.Add(fs);
                            }
                        }
                        else if (fs.ParVal == "03") //季
                        {
                            // Month % 3 == 1 matches January, April, July and October. For
                            // example, 2024-04-01 allows quarter but 2024-05-01 does not.
                            if (TxnSrtDt.Day == 1 && TxnSrtDt.Month % 3 == 1)
                            {
                                newList.Add(fs);
                            }
                        }
                        else if (fs.ParVal == "04") //年
                        {
                            if (TxnSrtDt.Day == 1 && TxnSrtDt.Month == 1)
                            {
                                newList.Add(fs);
                            }
                        }
                        else
                        {
                            newList.Add(fs);
                        }
                    }
                }
            }
            return newList;
        }

        #endregion 属性

        #region 检查添加频率

        /// <summary>
        /// 检查添加频率
        /// </summary>
        /// <returns></returns>
        private bool CheckAddCFFrq()
        {
            // Reads the last row, so SumFreqList must hold at least one row. A last row with no
            // end date blocks adding.
            if (SumFreqList[SumFreqList.Count - 1].TxnTmDt == null) return false;
            var lastDt = SumFreqList[SumFreqList.Count - 1].TxnTmDt.Value; //最后一笔时间
            // A new row would start the day after the last row ends. With fnMkTnDateDt 2024-03-15
            // the cap is 2028-03-14, so a last end of 2028-03-14 gives a start of 2028-03-15,
            // which is refused.
            var newFirstDt = lastDt.AddDays(1);
            var fourMaxDate = fnMkTnDateDt.AddYears(4).AddDays(-1); //最大的时间
            if (newFirstDt > fourMaxDate)
            {
                ConfirmMessageBox.Show("时间区间已满，不可再新增区间。");
                return false;
            }
            return true;
        }

        #endregion 检查添加频率

        #region 删除频率汇总

        public ICommand DeleteFreqCommand //删除汇总频率
        {
            get
            {
                // The command is created on first access and cached in its field, so every later
                // get returns the same instance.
                return deleteFreqCommand ?? (deleteFreqCommand = new RelayCommand(OnDeleteFreq));
            }
        }

        private void OnDeleteFreq()
        {
            // The single remaining row is never deleted.
            if (SumFreqList.Count == 1) 
            {
                //只剩一笔汇总频率则不能删除
                return;
            }
            // A row with RowID 0 is not deleted through this command.
            if (SelectSumFreq == null || SelectSumFreq.RowID == 0)
            {
                return;
            }
            // Mode "0" removes the selected row together with every row whose RowID is greater.
            DeleteFreqData("0");
        }

        /// <summary>
        /// 删除汇总频率
        /// </summary>
        /// <param name="type"></param>
        private void DeleteFreqData(string type = "0")
        {
            // Both DeleteFreqData modes do nothing when there is no selection or no rows.
            if (SelectSumFreq == null || SumFreqList.Count == 0)
            {
                return;
            }
            var curID = SelectSumFreq.RowID;
            if (type == "1")
            {
                // Mode "1" keeps the selected row and removes only those after it. With RowIDs 0–3
                // and row 1 selected, "0" removes rows 1, 2 and 3, while "1" removes rows 2 and 3.
                curID = curID + 1;
            }
            // Matching rows are collected first and removed afterwards. Removing items from
            // SumFreqList while enumerating it in the same foreach would throw
            // InvalidOperationException.
            var totalDelFreqList = new List<CFFrqGroupModel>();
            foreach (var item in SumFreqList)
            {
                if (item.RowID >= curID)
                {
                    totalDelFreqList.Add(item); //要删除区间的汇总
                }
            }

            if (totalDelFreqList.Count > 0)
            {
                foreach (var item in totalDelFreqList)
                {
                    SumFreqList.Remove(item);
                }
            }
        }
        #endregion 删除频率汇总

        #region 频率修改

        public ICommand FreqChangeCommand
        {
            get { return freqChangeCommand ?? (freqChangeCommand = new RelayCommand(OnFreqChange)); }
        }

        private void OnFreqChange()
        {
            // Rows after the selected one are dropped before its end date is recomputed, because
            // their start dates followed from the old end date. DeleteFreqData returns early on a
            // null selection.
            DeleteFreqData("1"); //要把汇总频率下方的全删掉
            if (SelectSumFreq == null)
            {
                return;
            }

            if (SelectSumFreq.TxnSrtDt == null)
            {
                return;
            }
            var dt = SelectSumFreq.TxnSrtDt.Value;
            // The end date is rebuilt from the unchanged start date and the newly chosen code.
            SelectSumFreq.TxnTmDt = CalculateTxnTmDt(SelectSumFreq.CFSmyFrqCd, dt);
            if (SelectSumFreq.TxnTmDt != null && SelectSumFreq.TxnTmDt != DateTime.MinValue)
            {
                var fourMaxDate = fnMkTnDateDt.AddYears(4).AddDays(-1); //最大的时间
                // An end date past the cap is reported and cleared, leaving the row without an end
                // date until the user supplies one.
                if (SelectSumFreq.TxnTmDt.Value > fourMaxDate)
                {
                    ConfirmMessageBox.Show("提示", "修改汇总频率后到期日比当前日期超过3年11月!");
                    SelectSumFreq.TxnTmDt = null;
                }
            }
        }

        /// <summary>
        /// 计算频率的到期日，用选中的到期日重算
        /// </summary>
        /// <param name="CFSmyFrqCd"></param>
        /// <param name="dt"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        private DateTime CalculateTxnTmDt(string CFSmyFrqCd, DateTime dt, int year = 1)
        {
            // An unknown code returns dt unchanged.
            DateTime Result = dt;
            if (CFSmyFrqCd == "01")
            {
                // The day code "01" ends one day after dt.
                Result = dt.AddDays(1);
            }
            else if (CFSmyFrqCd == "02")
            {
                if (DateTime.DaysInMonth(dt.Year, dt.Month) == dt.Day)
                {
                    Result = dt;
                }
                else
                {
                    // Moves to the 1st, adds a month, then steps back a day. For example,
                    // 2024-02-10 becomes 2024-02-01, then 2024-03-01, then 2024-02-29.
                    Result = dt.AddDays(1 - dt.Day).AddMonths(1).AddDays(-1);
                }
            }
            else if (CFSmyFrqCd == "03")
            {
                // A date already in March, June, September or December ends on that month's last
                // day.
                if (dt.Month % 3 == 0)
                {
                    var day = DateTime.DaysInMonth(dt.Year, dt.Month);
                    Result = new DateTime(dt.Year, dt.Month, day);
                }
                else
                {
                    // Jumps forward to the quarter's last month. AddMonths clamps the day, and the
                    // day is then reset to month end. For example, 2024-05-31 becomes 2024-06-30
                    // and stays 2024-06-30.
                    var newDt = dt.AddMonths(3 - dt.Month % 3);
                    var day = DateTime.DaysInMonth(newDt.Year, newDt.Month);
                    Result = new DateTime(newDt.Year, newDt.Month, day);
                }
            }
            else if (CFSmyFrqCd == "04")
            {
                // Moves to December of the same year, where no day clamping happens because
                // December has 31 days. Adding 31 - Day then lands on Dec 31, so 2024-07-15
                // becomes 2024-12-15 and then 2024-12-31.
                Result = dt.AddMonths(12 - dt.Month).AddDays(31 - dt.Day);
                if (year == 2)
                {
                    // year == 2 pushes the result to Dec 31 of the following year.
                    Result = Result.AddYears(1);
                }
            }
            return Result;
        }
        #endregion 频率修改

        #region 检查到期日规则

        //修改到期日按钮命令
        public ICommand UpdataEndDateCommand
        {
            // Lazily created and cached like the other commands.
            get { return updataEndDateCommand ?? (updataEndDateCommand = new RelayCommand(OnUpdataEndDateAction)); }
        }

        /// <summary>
        /// 修改到期日
        /// </summary>
        private void OnUpdataEndDateAction()
        {
            // Rows after the edited one are removed first, and the edited end date is then checked
            // in edit mode. The returned code is not used here.
            DeleteFreqData("1"); //要把汇总频率下方的全删掉
            ChkDayRuler(true);
        }

        /// <summary>
        /// 检查到期日
        /// </summary>
        /// <param name="defaultType"></param>
        /// <returns></returns>
        private string ChkDayRuler1(bool defaultType = true)
        {
            // Edit-mode (defaultType true) variant of the same rules as ChkDayRuler. It differs
            // mainly in how the day-frequency limit is measured, using calendar field differences
            // instead of AddMonths.
            if (SelectSumFreq != null && SumFreqList.Count() > 0)
            {
                if (SelectSumFreq.TxnTmDt != null && SelectSumFreq.TxnTmDt != DateTime.MinValue)
                {
                    var newTime = SelectSumFreq.TxnTmDt.Value; //选中到期日
                    var newTimeSrt = SumFreqList[0].TxnSrtDt.Value; //第一笔开始日期

                    if (SelectSumFreq.CFSmyFrqCd == "01") //天
                    {
                        if (!defaultType)
                        {
                            // In add mode the end date is advanced two days before the
                            // day-frequency limit is applied.
                            newTime = newTime.AddDays(2);
                        }
                        var ys = newTime.Year - newTimeSrt.Year;
                        var ms = newTime.Month - newTimeSrt.Month;
                        var ds = newTime.Day - newTimeSrt.Day;
                        // Rejects when the gap measured as (12*ys + ms months, ds days) exceeds (2
                        // months, 0 days). For example, a first start of 2024-11-20 and an end of
                        // 2025-01-25 give ys=1, ms=-10, ds=5, which is rejected.
                        if (ys > 1 || ((ys == 1 && ms > -10) || (ys == 1 && ms == -10 && ds > 0) || (ys == 0 && ms > 2) || (ys == 0 && ms == 2 && ds > 0)))
                        {
                            if (defaultType)
                            {
                                ConfirmMessageBox.Show("提示", "频率为天，最长时间只有2个月！");
                                SelectSumFreq.TxnTmDt = null;
                            }
                            else
                            {
                                var CurrTime = SelectSumFreq.TxnTmDt.Value; //用当前的天数作为基数
                                var moreDt = CurrTime.AddDays(1);
                                // When the day after the current end is a 1st, the method returns
                                // "1" instead of rejecting.
                                if (moreDt.Day == 1)
                                {
                                    return "1";
                                }
                                else
                                {
                                    ConfirmMessageBox.Show("提示", "频率为天，当前已有的天数已经接近最长时间！");
                                }
                            }

                            return "99";
                        }
                    }
                    else if (SelectSumFreq.CFSmyFrqCd == "02") //月
                    {
                        var days = DateTime.DaysInMonth(newTime.Year, newTime.Month);
                        var day = newTime.Day;
                        if (!defaultType)
                        {
                            // In add mode the projected end one period after the last row is
                            // checked against the cap.
                            var LasttTime = SumFreqList[SumFreqList.Count - 1].TxnTmDt.Value;
                            if (CheckUpdateCFFrqEndDt(LasttTime.AddMonths(1)))
                            {
                                ConfirmMessageBox.Show("提示", "新增月到期日比当前日期超过3年11月!");
                                return "99";
                            }
                        }
                        else
                        {
                            if (day != days)
                            {
                                ConfirmMessageBox.Show("提示", "选中日期不是月末!");
                                SelectSumFreq.TxnTmDt = null;
                                return "99";
                            }
                            // In edit mode, after the period-end test, the last row's end date is
                            // checked against the cap.
                            if (CheckUpdateCFFrqEndDt(SumFreqList[SumFreqList.Count - 1].TxnTmDt))
                            {
                                ConfirmMessageBox.Show("提示", "选中日期与当前日期相差超过3年11月!");
                                SelectSumFreq.TxnTmDt = null;
                                return "99";
                            }
                        }
                    }
                    else if (SelectSumFreq.CFSmyFrqCd == "03") //季
                    {
                        var days = DateTime.DaysInMonth(newTime.Year, newTime.Month);
                        var day = newTime.Day;
                        if (!defaultType)
                        {
                            var LasttTime = SumFreqList[SumFreqList.Count - 1].TxnTmDt.Value;
                            if (CheckUpdateCFFrqEndDt(LasttTime.AddMonths(3)))
                            {
                                ConfirmMessageBox.Show("提示", "新增季度到期日比当前日期超过3年11月!");
                                return "99";
                            }
                        }
                        else
                        {
                            // A valid quarter end is the last day of March, June, September or
                            // December.
                            if (newTime.Month % 3 != 0 || (newTime.Month % 3 == 0 && day != days))
                            {
                                ConfirmMessageBox.Show("提示", "选中日期不是季末!");
                                SelectSumFreq.TxnTmDt = null;
                                return "99";
                            }
                            if (CheckUpdateCFFrqEndDt(SumFreqList[SumFreqList.Count - 1].TxnTmDt))
                            {
                                ConfirmMessageBox.Show("提示", "选中日期与当前日期相差超过3年11月!");
                                SelectSumFreq.TxnTmDt = null;
                                return "99";
                            }
                        }
                    }
                    else if (SelectSumFreq.CFSmyFrqCd == "04") //年
                    {
                        if (!defaultType)
                        {
                            var LasttTime = SumFreqList[SumFreqList.Count - 1].TxnTmDt.Value;
                            if (CheckUpdateCFFrqEndDt(LasttTime.AddYears(1)))
                            {
                                ConfirmMessageBox.Show("提示", "新增年到期日比当前日期超过3年11月!");
                                return "99";
                            }
                        }
                        else if (newTime.Month != 12 || newTime.Day != 31)
                        {
                            ConfirmMessageBox.Show("提示", "选中日期不是年末!");
                            SelectSumFreq.TxnTmDt = null;
                        }
                        else if (CheckUpdateCFFrqEndDt(SumFreqList[SumFreqList.Count - 1].TxnTmDt))
                        {
                            ConfirmMessageBox.Show("提示", "选中日期与当前日期相差超过3年11月!");
                            SelectSumFreq.TxnTmDt = null;
                            return "99";
                        }
                    }
                }
            }
            return "0";
        }

        /// <summary>
        /// 检查到期日
        /// </summary>
        /// <param name="defaultType"></param>
        /// <returns></returns>
        private string ChkDayRuler(bool defaultType = true)
        {
            // Add mode checks whether one more period can follow. When nothing is selected, it
            // checks after the last row.
            if (!defaultType) //新增的情况
            {
                //判断最后一笔
                var newFrqModel = SelectSumFreq;
                if (SelectSumFreq == null) //原来最后一笔
                {
                    newFrqModel = SumFreqList[SumFreqList.Count - 1];
                }
                var time = newFrqModel.TxnTmDt.Value;//到期日
                var firstTime = SumFreqList[0].TxnSrtDt.Value; //第一笔开始日期
                if (newFrqModel.CFSmyFrqCd == "01") //天
                {
                    // Two days are added to the current end before comparing with the limit.
                    time = time.AddDays(2); //因为前面要加一天，后面有个前面一天，一共要加两天
                    // The day-frequency limit is two calendar months after the first row's start.
                    var maxTime = firstTime.AddMonths(2); //最长两个月
                    if (time > maxTime) //超过两个月
                    {
                        var CurrTime = newFrqModel.TxnTmDt.Value; //用当前的天数作为基数
                        var moreDt = CurrTime.AddDays(1);
                        // For example, with a first start of 2024-01-01, the limit is 2024-03-01.
                        // An end of 2024-02-29 plus two days gives 2024-03-02, which is past the
                        // limit, but the next day 2024-03-01 is a 1st, so "1" is returned. An end
                        // whose next day is not a 1st returns "99" instead.
                        if (moreDt.Day == 1)
                        {
                            return "1";
                        }
                        else
                        {
                            ConfirmMessageBox.Show("提示", "频率为天，当前已有的天数已经接近最长时间！");
                            return "99";
                        }
                    }
                }
                else if (newFrqModel.CFSmyFrqCd == "02") //月
                {
                    // The one-period projection serves only the cap check. AddMonths clamps month
                    // ends, so 2024-01-31 projects to 2024-02-29.
                    var moreTime = time.AddMonths(1); //加一个月
                    if (CheckUpdateCFFrqEndDt(moreTime))
                    {
                        ConfirmMessageBox.Show("提示", "新增月到期日比当前日期超过3年11月!");
                        return "99";
                    }
                }
                else if (newFrqModel.CFSmyFrqCd == "03") //季
                {
                    var moreTime = time.AddMonths(3); //加三个月
                    if (CheckUpdateCFFrqEndDt(moreTime))
                    {
                        ConfirmMessageBox.Show("提示", "新增季度到期日比当前日期超过3年11月!");
                        return "99";
                    }
                }
                else if (newFrqModel.CFSmyFrqCd == "04") //年
                {
                    var moreTime = time.AddYears(1); //加一年
                    if (CheckUpdateCFFrqEndDt(moreTime))
                    {
                        ConfirmMessageBox.Show("提示", "新增年到期日比当前日期超过3年11月!");
                        return "99";
                    }
                }
            }
            else
            {
                // Edit mode validates the selected row's end date. Each rejection shows a message
                // and clears TxnTmDt so the user must pick again.
                if (SelectSumFreq != null && SumFreqList.Count() > 0)
                {
                    if (SelectSumFreq.TxnTmDt != null && SelectSumFreq.TxnTmDt != DateTime.MinValue)
                    {
                        var newTime = SelectSumFreq.TxnTmDt.Value; //选中到期日
                        var newTimeSrt = SumFreqList[0].TxnSrtDt.Value;//第一笔开始日期
                        if (SelectSumFreq.CFSmyFrqCd == "01") //天
                        {
                            // The selected end may not fall after the first row's start plus two
                            // months.
                            var maxTime = newTimeSrt.AddMonths(2);//最长两个月
                            if (newTime > maxTime) //超过两个月
                            {
                                ConfirmMessageBox.Show("提示", "频率为天，最长时间只有2个月！"); 
                                SelectSumFreq.TxnTmDt = null;
                                return "99";
                            }
                        }
                        else if (SelectSumFreq.CFSmyFrqCd == "02") //月
                        {

                            var days = DateTime.DaysInMonth(newTime.Year, newTime.Month);
                            var day = newTime.Day;
                            // A month-frequency end must be the last day of its month, for example
                            // 2024-02-29 and not 2024-02-28.
                            if (day != days)
                            {
                                ConfirmMessageBox.Show("提示", "选中日期不是月末!");
                                SelectSumFreq.TxnTmDt = null;
                                return "99";
                            }
                            else if (CheckUpdateCFFrqEndDt(SumFreqList[SumFreqList.Count - 1].TxnTmDt))
                            {
                                ConfirmMessageBox.Show("提示", "选中日期与当前日期相差超过3年11月!");
                                SelectSumFreq.TxnTmDt = null;
                                return "99";
                            }
                        }
                        else if (SelectSumFreq.CFSmyFrqCd == "03") //季
                        {
                            var days = DateTime.DaysInMonth(newTime.Year, newTime.Month);
                            var day = newTime.Day;
                            // The selected date must be the last day of March, June, September or
                            // December.
                            if (newTime.Month % 3 != 0 || (newTime.Month % 3 == 0 && day != days))
                            {
                                ConfirmMessageBox.Show("提示", "选中日期不是季末!");
                                SelectSumFreq.TxnTmDt = null;
                                return "99";
                            }
                            else if (CheckUpdateCFFrqEndDt(SumFreqList[SumFreqList.Count - 1].TxnTmDt))
                            {
                                ConfirmMessageBox.Show("提示", "选中日期与当前日期相差超过3年11月!");
                                SelectSumFreq.TxnTmDt = null;
                                return "99";
                            }
                        }
                        else if (SelectSumFreq.CFSmyFrqCd == "04") //年
                        {
                            // The selected date must be Dec 31.
                            if (newTime.Month != 12 || newTime.Day != 31)
                            {
                                ConfirmMessageBox.Show("提示", "选中日期不是年末!");
                                SelectSumFreq.TxnTmDt = null;
                            }
                            else if (CheckUpdateCFFrqEndDt(SumFreqList[SumFreqList.Count - 1].TxnTmDt))
                            {
                                ConfirmMessageBox.Show("提示", "选中日期与当前日期相差超过3年11月!");
                                SelectSumFreq.TxnTmDt = null;
                                return "99";
                            }
                        }
                    }
                }
            }
            return "0";

        }

        /// <summary>
        /// 检查到期日
        /// </summary>
        /// <param name="txnTmDt"></param>
        /// <returns></returns>
        private bool CheckUpdateCFFrqEndDt(DateTime? txnTmDt)
        {
            // A null or DateTime.MinValue date counts as not exceeding the cap.
            if (txnTmDt == null || txnTmDt.Value == DateTime.MinValue)
            {
                return false;
            }
            var time = txnTmDt.Value;
            // The cap is the day before four years after fnMkTnDateDt. For example, 2024-03-15
            // gives 2028-03-14, and only dates after it return true.
            var fourMaxDate = fnMkTnDateDt.AddYears(4).AddDays(-1); //最大的时间
            return time > fourMaxDate;
        }
        #endregion 检查到期日规则

        #region 重刷汇总列表

        public ICommand ReInitFreqListCommand
        {
            get { return reInitFreqListCommand ?? (reInitFreqListCommand = new RelayCommand(OnReInitFreqListAction)); }
        }

        private void OnReInitFreqListAction()
        {
            // The list is rebuilt first, and the selection is then cleared.
            InitSumFreqList();
            SelectSumFreq = null;
        }

        #endregion 重刷汇总列表

        #region 导入中登

        public ICommand InPutTeltevanDbCommand
        {
            get { return inPutTeltevanDbCommand ?? (inPutTeltevanDbCommand = new RelayCommand(OnInPutTeltevanDb)); }
        }

        private void OnInPutTeltevanDb()
        {
            // Importing requires at least one entered cash flow row.
            if (CashFlowList == null || CashFlowList.Count == 0)
            {
                ConfirmMessageBox.Show("提示", "请先输入现金流信息！");
                return;
            }
            // A null result from cashFlowBiz.QueryTeltevanDb leaves the view unchanged. Otherwise
            // the result is handed to SetZ005Db2View.
            var rst = cashFlowBiz.QueryTeltevanDb();
            if (rst == null)
            {
                return;
            }
            SetZ005Db2View(rst);
        }
        #endregion 导入中登
    }
}
