/*
 * Backs a hedging evaluation panel where the user edits a list of month ranges, each with a
 * display frequency and target price, for one currency pair. The add, delete and date-change
 * handlers keep the rows ordered and non-overlapping. The generate command validates every row,
 * sends the ranges to the service and keeps the reply in the response field. That reply is then
 * redrawn without a new query whenever the buy/sell choice or the page start row changes. Init,
 * run from ViewLoaded, must come first, because SetChartData clears chart collections that Init
 * creates.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551Z010;
using Allemex.Communication.VO.P8.A0551Z011;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using LiveCharts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>    
    /// 套保评价 ViewModel    
    /// </summary>

    public class HedgingEvaluationViewModel : BasePanelItemViewModel
    {
        #region 字段        
        /// <summary>        
        ///  套保评价 服务接口实例        
        /// </summary> 
        private IHedgingEvaluationBllService iHedgingEvaluationBllService;
        #region 参数
        /// <summary>
        /// Editable interval rows; validation, request building and overlap checks all run over
        /// this collection in its current order.
        /// </summary>
        private ObservableCollection<HedgingEvaluationModel> listData = new ObservableCollection<HedgingEvaluationModel>();

        /// <summary>
        /// True only while OnAddAction or OnDeleteAction runs, so OnTenorChange leaves the selected
        /// row's times alone while rows are inserted or removed.
        /// </summary>
        private bool flag;

        /// <summary>
        /// Last reply from SelectA0551Z010. SetChartData and SetNotes read it on every redraw, so
        /// paging and switching buy/sell work from this stored result instead of calling the
        /// service again.
        /// </summary>
        private ResponseA0551Z010 response;

        public ObservableCollection<HedgingEvaluationModel> ListData
        {
            get => listData;
            set => Set(() => ListData, ref listData, value);
        }

        private HedgingEvaluationModel selectListItem;

        public HedgingEvaluationModel SelectListItem
        {
            get => selectListItem;
            set => Set(() => SelectListItem, ref selectListItem, value);
        }

        /// <summary>
        /// Filled in Init with two choices: "01" (month) and "02" (year); a row with "02" must span
        /// whole years, as checked by CheckYear.
        /// </summary>
        private ObservableCollection<Param> tenorList = new ObservableCollection<Param>();
        public ObservableCollection<Param> TenorList
        {
            get => tenorList;
            set => Set(() => TenorList, ref tenorList, value);
        }

        private string notes;
        public string Notes
        {
            get => notes;
            set => Set(() => Notes, ref notes, value);
        }

        /// <summary>
        /// Zero-padded "yyyy-MM" strings built by InitTimeList, so plain string comparison of two
        /// entries gives the same order as the months themselves; the overlap and ordering checks
        /// rely on this. Each new row gets its own copies of this list.
        /// </summary>
        private List<string> timeList = new List<string>();
        public List<string> TimeList
        {
            get => timeList;
            set => Set(() => TimeList, ref timeList, value);
        }

        private ObservableCollection<CCYPAIRVo> currencyPairList = new ObservableCollection<CCYPAIRVo>();

        public ObservableCollection<CCYPAIRVo> CurrencyPairList
        {
            get => currencyPairList;
            set => Set(() => CurrencyPairList, ref currencyPairList, value);
        }

        private string currencyPair;

        public string CurrencyPair
        {
            get => currencyPair;
            set => Set(() => CurrencyPair, ref currencyPair, value);
        }

        /// <summary>
        /// Code compared with FnMktBsnTpCd to choose which result group is drawn and described;
        /// "01" reads as 结汇 in the notes, any other value as 购汇. Init sets it to "01".
        /// </summary>
        private string buySell;

        public string BuySell
        {
            get => buySell;
            set => Set(() => BuySell, ref buySell, value);
        }

        /// <summary>
        /// One amount per plotted interval on the current page, parsed from ExgSetlFrnCyAmt, with
        /// NaN where the value is missing or does not parse.
        /// </summary>
        private ChartValues<double> yValuesColumn;

        public ChartValues<double> YValuesColumn
        {
            get => yValuesColumn;
            set => Set(() => YValuesColumn, ref yValuesColumn, value);
        }

        /// <summary>
        /// Lines A, B and C hold TxnPrc, CurMktPrc and TrgtPrc of the same intervals, index for
        /// index with YValuesColumn and XLabels; NaN marks a missing price.
        /// </summary>
        private ChartValues<double> yValuesLineA;

        public ChartValues<double> YValuesLineA
        {
            get => yValuesLineA;
            set => Set(() => YValuesLineA, ref yValuesLineA, value);
        }

        private ChartValues<double> yValuesLineB;

        public ChartValues<double> YValuesLineB
        {
            get => yValuesLineB;
            set => Set(() => YValuesLineB, ref yValuesLineB, value);
        }

        private ChartValues<double> yValuesLineC;

        public ChartValues<double> YValuesLineC
        {
            get => yValuesLineC;
            set => Set(() => YValuesLineC, ref yValuesLineC, value);
        }

        /// <summary>
        /// Each IsShowLine flag is recomputed by SetChartData: true when its series has at least
        /// one value that is not NaN.
        /// </summary>
        private bool isShowLineA;

        public bool IsShowLineA
        {
            get => isShowLineA;
            set => Set(() => IsShowLineA, ref isShowLineA, value);
        }

        private bool isShowLineB;

        public bool IsShowLineB
        {
            get => isShowLineB;
            set => Set(() => IsShowLineB, ref isShowLineB, value);
        }

        private bool isShowLineC;

        public bool IsShowLineC
        {
            get => isShowLineC;
            set => Set(() => IsShowLineC, ref isShowLineC, value);
        }

        /// <summary>
        /// Axis and tooltip formatters assigned in Init: N0 for amounts, N4 for prices.
        /// </summary>
        public Func<double, string> FormatterN0 { get; set; }

        public Func<double, string> FormatterN4 { get; set; }

        /// <summary>
        /// Axis label per plotted interval, the month half-way through it, in "yyyy.MM" form.
        /// </summary>
        private List<string> xLabels;

        public List<string> XLabels
        {
            get => xLabels;
            set => Set(() => XLabels, ref xLabels, value);
        }

        /// <summary>
        /// Parallel to XLabels: the same month text for single-month intervals, or a
        /// "yyyy.MM-yyyy.MM" range for longer ones.
        /// </summary>
        private List<string> xLabelHighLights;

        public List<string> XLabelHighLights
        {
            get => xLabelHighLights;
            set => Set(() => XLabelHighLights, ref xLabelHighLights, value);
        }

        private string xLabelTitle;

        public string XLabelTitle
        {
            get => xLabelTitle;
            set => Set(() => XLabelTitle, ref xLabelTitle, value);
        }

        private double xPointerPrice;
        public double XPointerPrice
        {
            get => xPointerPrice;
            set => Set(() => XPointerPrice, ref xPointerPrice, value);
        }

        private double yPointerPrice;
        public double YPointerPrice
        {
            get => yPointerPrice;
            set => Set(() => YPointerPrice, ref yPointerPrice, value);
        }

        private double selectedX;
        public double SelectedX
        {
            get => selectedX;
            set
            {
                Set(() => SelectedX, ref selectedX, value);
                // SelectedX is a position within the current page. The series hold only that page,
                // so it is used directly to look up the values.
                ShowSelectValue(DataConvert.Object2Int(SelectedX));
            }
        }

        /// <summary>
        /// These four strings show the point chosen through SelectedX; ShowSelectValue fills them,
        /// and SetChartData blanks them on each redraw.
        /// </summary>
        private string exgSetlFrnCyAmt;
        /// <summary>
        /// 结汇金额（CNY）
        /// </summary>
        public string ExgSetlFrnCyAmt
        {
            get => exgSetlFrnCyAmt;
            set => Set(() => ExgSetlFrnCyAmt, ref exgSetlFrnCyAmt, value);
        }

        private string txnPrc;
        /// <summary>
        /// 交易价格
        /// </summary>
        public string TxnPrc
        {
            get => txnPrc;
            set => Set(() => TxnPrc, ref txnPrc, value);
        }

        private string curMktPrc;
        /// <summary>
        /// 当前市场价格
        /// </summary>
        public string CurMktPrc
        {
            get => curMktPrc;
            set => Set(() => CurMktPrc, ref curMktPrc, value);
        }

        private string trgtPrc;
        /// <summary>
        /// 目标行权价格
        /// </summary>
        public string TrgtPrc
        {
            get => trgtPrc;
            set => Set(() => TrgtPrc, ref trgtPrc, value);
        }



        /// <summary>
        /// Page size for the chart: the number of intervals drawn at once. Init sets it to 15.
        /// </summary>
        private int rowsPerPage { get; set; }

        private int maxStartRow;
        public int MaxStartRow
        {
            get => maxStartRow;
            set => Set(() => MaxStartRow, ref maxStartRow, value);
        }

        /// <summary>
        /// Setting a value of zero or more redraws the current page at once. A negative value is
        /// stored but does not redraw.
        /// </summary>
        private int startRow;
        public int StartRow
        {
            get => startRow;
            set
            {
                Set(() => StartRow, ref startRow, value);
                if (StartRow >= 0)
                {
                    SetChartData(BuySell);
                }

            }
        }

        /// <summary>
        /// Price axis bounds, recomputed from lines A-C on each redraw that finds a matching group;
        /// Init starts them at 0 and 10.
        /// </summary>
        private double minPrice;
        public double MinPrice
        {
            get => minPrice;
            set => Set(() => MinPrice, ref minPrice, value);
        }

        private double maxPrice;
        public double MaxPrice
        {
            get => maxPrice;
            set => Set(() => MaxPrice, ref maxPrice, value);
        }

        /// <summary>
        /// Upper bound of the amount axis; Init starts it at 10000.
        /// </summary>
        private double maxAmt;
        public double MaxAmt
        {
            get => maxAmt;
            set => Set(() => MaxAmt, ref maxAmt, value);
        }

        /// <summary>
        /// Each command is created on first read and then reused.
        /// </summary>
        ICommand generateCommand;
        public ICommand GenerateCommand
        {
            get => generateCommand ?? (generateCommand = new RelayCommand(() => OnGenerateAction()));
        }

        ICommand addCommand;
        public ICommand AddCommand
        {
            // The parameter is the grid that shows ListData, so the new row can be scrolled into
            // view.
            get => addCommand ?? (addCommand = new RelayCommand<DataGrid>((p) => OnAddAction(p)));
        }

        ICommand deleteCommand;
        public ICommand DeleteCommand
        {
            get => deleteCommand ?? (deleteCommand = new RelayCommand(() => OnDeleteAction()));
        }

        ICommand startDateChangeCommand;
        public ICommand StartDateChangeCommand
        {
            get => startDateChangeCommand ?? (startDateChangeCommand = new RelayCommand(() => OnStartDateChange()));
        }

        ICommand endDateChangeCommand;
        public ICommand EndDateChangeCommand
        {
            get => endDateChangeCommand ?? (endDateChangeCommand = new RelayCommand(() => OnEndDateChange()));
        }

        ICommand tenorChangeCommand;
        public ICommand TenorChangeCommand
        {
            get => tenorChangeCommand ?? (tenorChangeCommand = new RelayCommand(() => OnTenorChange()));
        }

        ICommand radioCheckCommand;
        public ICommand RadioCheckCommand
        {
            // The parameter is the buy/sell code chosen by the radio buttons.
            get => radioCheckCommand ?? (radioCheckCommand = new RelayCommand<string>((p) => OnRadioCheck(p)));
        }

        void OnRadioCheck(string data)
        {
            // 分页时按当前结汇/购汇重画
            BuySell = data;
            // StartRow is not reset here, so the current page offset is applied to the newly
            // chosen group.
            SetChartData(data);
        }

        void OnTenorChange()
        {

            // Changing a row's frequency clears both of its months, so the whole-year rule is
            // checked again when they are picked.
            if (!flag && SelectListItem != null)
            {
                SelectListItem.StartTime = null;
                SelectListItem.EndTime = null;
            }
        }


        /// <summary>
        /// 时间变化事件
        /// </summary>
        void OnStartDateChange()
        {
            if (SelectListItem != null && ListData != null)
            {
                // An empty start (after a clear) needs no check. Each failed check below clears
                // only the start month of the selected row and shows one message.
                if (!string.IsNullOrEmpty(SelectListItem.StartTime))
                {
                    if (!string.IsNullOrEmpty(SelectListItem.EndTime) && SelectListItem.EndTime.CompareTo(SelectListItem.StartTime) < 0)
                    {
                        SelectListItem.StartTime = null;
                        ConfirmMessageBox.Show("开始时间不能大于结束时间");
                        return;
                    }

                    // "02" rows must cover whole years; the check runs only once both months are
                    // set.
                    if (!string.IsNullOrEmpty(SelectListItem.EndTime) && SelectListItem.ShowFrqCd == "02" && !CheckYear(SelectListItem.StartTime, SelectListItem.EndTime))
                    {
                        SelectListItem.StartTime = null;
                        ConfirmMessageBox.Show("开始时间与结束日期需为整年");
                        return;
                    }

                    // Rows without both months are skipped. Endpoints count as overlapping.
                    // Example: another row spans March to June of one year, and a new start of
                    // June in that year is rejected by the first test.
                    foreach (var obj in ListData)
                    {
                        if (obj != SelectListItem && !string.IsNullOrEmpty(obj.StartTime) && !string.IsNullOrEmpty(obj.EndTime))
                        {
                            if (obj.StartTime.CompareTo(SelectListItem.StartTime) <= 0 && obj.EndTime.CompareTo(SelectListItem.StartTime) >= 0)
                            {
                                SelectListItem.StartTime = null;
                                ConfirmMessageBox.Show("时间区间不能重叠");
                                return;
                            }

                            // Catches another row that starts inside the selected row's full
                            // range, which covers the case where that row lies wholly inside it.
                            if (!string.IsNullOrEmpty(SelectListItem.EndTime) && obj.StartTime.CompareTo(SelectListItem.StartTime) >= 0
                                && obj.StartTime.CompareTo(SelectListItem.EndTime) <= 0)
                            {
                                SelectListItem.StartTime = null;
                                ConfirmMessageBox.Show("时间区间不能重叠");
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 时间变化事件
        /// </summary>
        void OnEndDateChange()
        {
            if (SelectListItem != null && ListData != null)
            {
                if (!string.IsNullOrEmpty(SelectListItem.EndTime))
                {
                    // Mirror of OnStartDateChange, but it clears the end month instead of the
                    // start.
                    if (!string.IsNullOrEmpty(SelectListItem.StartTime) && SelectListItem.EndTime.CompareTo(SelectListItem.StartTime) < 0)
                    {
                        SelectListItem.EndTime = null;
                        ConfirmMessageBox.Show("结束时间不能小于开始时间");
                        return;
                    }


                    if (!string.IsNullOrEmpty(SelectListItem.StartTime) && SelectListItem.ShowFrqCd == "02" && !CheckYear(SelectListItem.StartTime, SelectListItem.EndTime))
                    {
                        SelectListItem.EndTime = null;
                        ConfirmMessageBox.Show("开始时间与结束日期需为整年");
                        return;
                    }

                    foreach (var obj in ListData)
                    {
                        if (obj != SelectListItem && !string.IsNullOrEmpty(obj.StartTime) && !string.IsNullOrEmpty(obj.EndTime))
                        {
                            // Rejects an end month that falls inside another row's range,
                            // endpoints included.
                            if (obj.StartTime.CompareTo(SelectListItem.EndTime) <= 0 && obj.EndTime.CompareTo(SelectListItem.EndTime) >= 0)
                            {
                                SelectListItem.EndTime = null;
                                ConfirmMessageBox.Show("时间区间不能重叠");
                                return;
                            }

                            // Catches another row that ends inside the selected row's full range.
                            if (!string.IsNullOrEmpty(SelectListItem.StartTime) && obj.EndTime.CompareTo(SelectListItem.EndTime) <= 0
                                && obj.EndTime.CompareTo(SelectListItem.StartTime) >= 0)
                            {
                                SelectListItem.EndTime = null;
                                ConfirmMessageBox.Show("时间区间不能重叠");
                                return;
                            }
                        }
                    }
                }
            }
        }
        void OnDeleteAction()
        {
            // The flag brackets the removal, so a tenor-change command raised meanwhile does not
            // wipe times.
            flag = true;
            if (SelectListItem != null)
            {
                ListData.Remove(SelectListItem);
            }
            else
            {
                ConfirmMessageBox.Show("请先选中需删除行");
            }
            flag = false;
        }
        void OnAddAction(DataGrid datagrid)
        {
            flag = true;
            try
            {
                // New rows default to the monthly frequency and the current pair, with their own
                // copies of the month choices.
                HedgingEvaluationModel model = new HedgingEvaluationModel();
                model.StartTimeList = new ObservableCollection<string>(TimeList);
                model.EndTimeList = new ObservableCollection<string>(TimeList);
                model.Symbol = CurrencyPair;
                model.ShowFrqCd = "01";
                // The loop matches by reference and puts the new row right after the selected one;
                // with nothing selected it goes at the end.
                if (SelectListItem != null)
                {
                    for (int i = 0; i < ListData.Count; i++)
                    {
                        if (ListData[i] == SelectListItem)
                        {
                            ListData.Insert(i + 1, model);
                            break;
                        }
                    }
                }
                else
                    ListData.Add(model);
                // Both paths end here, so the flag is cleared even after an exception, because the
                // exception is handled in the catch.
                ScrollIntoView(datagrid, model);
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "添加行数据失败", true);
            }
            flag = false;
        }

        private void ScrollIntoView(DataGrid datagrid, HedgingEvaluationModel data)
        {
            try
            {
                // Scrolling is cosmetic; a null grid is ignored, and a failure is only logged, so
                // adding the row still succeeds.
                if (datagrid != null && data != null)
                {
                    datagrid.ScrollIntoView(data);
                }
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }
        }

        void OnGenerateAction()
        {
            // The field and the ListData property refer to the same collection.
            if (listData != null && listData.Count > 0)
            {
                try
                {
                    foreach (var m in ListData)
                    {
                        // Generation stops silently at the first row whose own validation fails;
                        // any message comes from ValidtionData.
                        if (!m.ValidtionData())
                        {
                            return;
                        }
                    }
                    // DataCheck covers the list-wide rules: a pair is chosen, every field is
                    // filled, whole years where required, ordering, and no overlap.
                    if (DataCheck())
                    {
                        RequestA0551Z010 request = new RequestA0551Z010();
                        request.CstID = Environments.Instance.CurCompany.CompanyId;
                        request.CcyPairEngShtNm = CurrencyPair;
                        request.IntervalInfoGroup = PoConvert();
                        // The reply is stored before it is checked, so a null or empty reply
                        // replaces any earlier result and the redraw below clears the chart.
                        response = iHedgingEvaluationBllService.SelectA0551Z010(request);

                        if (response != null && response.HdgAssInfoGroup != null && response.HdgAssInfoGroup.Count > 0)
                        {
                            // Numbers each group's intervals from 0 in reply order.
                            foreach (var hedg in response.HdgAssInfoGroup)
                            {
                                if (hedg.IntervalInfoGroup != null && hedg.IntervalInfoGroup.Count > 0)
                                {
                                    for (int i = 0; i < hedg.IntervalInfoGroup.Count; i++)
                                    {
                                        hedg.IntervalInfoGroup[i].Seq = i;
                                    }
                                }
                            }
                        }


                        // Goes back to the first page for the current buy/sell choice.
                        RefreshChart(BuySell);
                    }
                }
                catch (Exception e)
                {
                    ExManager.ProcessException(e, "生成套保评价失败", new ExceptonMessageWindow());
                }

            }
            else
            {
                ConfirmMessageBox.Show("请先添加数据");
            }
        }

        private void SetChartData(string param)
        {
            // The notes are rebuilt first and do not depend on paging.
            SetNotes(param);

            // Everything is cleared before the reply is checked, so without a matching group the
            // chart and the selection texts stay empty. The axis bounds and MaxStartRow keep their
            // previous values.
            YValuesColumn.Clear();
            YValuesLineA.Clear();
            YValuesLineB.Clear();
            YValuesLineC.Clear();
            XLabels.Clear();
            XLabelHighLights.Clear();
            XLabelTitle = "";
            ExgSetlFrnCyAmt = "";
            TxnPrc = "";
            CurMktPrc = "";
            TrgtPrc = "";

            if (response != null && response.HdgAssInfoGroup != null && response.HdgAssInfoGroup.Count > 0)
            {
                foreach (HdgAssInfoVo hdg in response.HdgAssInfoGroup)
                {
                    // Only groups for the chosen buy/sell code are drawn.
                    if (hdg.IntervalInfoGroup != null && hdg.IntervalInfoGroup.Count > 0 && hdg.FnMktBsnTpCd == param)
                    {
                        // This is the largest starting row the pager can move to. Example: with 40
                        // intervals and 15 rows per page it is 40-15 = 25.
                        MaxStartRow = Math.Max(0, hdg.IntervalInfoGroup.Count - rowsPerPage);
                        for (int i = 0; i < hdg.IntervalInfoGroup.Count; i++)
                        {
                            // Draws only the window [StartRow, StartRow + rowsPerPage). Example:
                            // with StartRow 15 and 15 rows per page, indices 15 to 29 are drawn.
                            if (i >= StartRow && i < StartRow + rowsPerPage)
                            {
                                var intev = hdg.IntervalInfoGroup[i];
                                // aa is the end date (TxnTmDt) and bb the start date (TxnSrtDt),
                                // both yyyyMMdd. An interval where either fails to parse is
                                // skipped entirely, so labels and series stay the same length.
                                DateTime? aa = DataConvert.ParseDateTime(intev.TxnTmDt);
                                DateTime? bb = DataConvert.ParseDateTime(intev.TxnSrtDt);
                                DateTime? avg;
                                if (aa != null && bb != null)
                                {
                                    // Adding one day to a month-end end date moves it to the 1st
                                    // of the next month, so aa1*12+aa2 counts the months covered.
                                    // Half of that, with integer division, is added to the start.
                                    // Example: the 1st of January to the 31st of December gives
                                    // 12, so the label is July; a single January gives 1/2 = 0, so
                                    // the label is January.
                                    var aa1 = DataConvert.Convert2DateTime(aa).AddDays(1).Year - DataConvert.Convert2DateTime(bb).Year;
                                    var aa2 = DataConvert.Convert2DateTime(aa).AddDays(1).Month - DataConvert.Convert2DateTime(bb).Month;
                                    avg = DataConvert.Convert2DateTime(bb).AddMonths((aa1 * 12 + aa2) / 2);
                                }
                                else
                                    avg = null;
                                if (avg != null)
                                {
                                    XLabels.Add(DataConvert.Convert2DateTime(avg).ToString("yyyy.MM"));
                                    // Intervals no longer than one month repeat the mid-month
                                    // label; longer ones show their start and end months as a
                                    // range.
                                    if (DataConvert.Convert2DateTime(bb).AddMonths(1) >= DataConvert.Convert2DateTime(aa))
                                    {
                                        XLabelHighLights.Add(DataConvert.Convert2DateTime(avg).ToString("yyyy.MM"));
                                    }
                                    else
                                        XLabelHighLights.Add(intev.TxnSrtDt.ParseExactValueToStr("yyyyMMdd", "yyyy.MM") + "-" + intev.TxnTmDt.ParseExactValueToStr("yyyyMMdd", "yyyy.MM"));

                                    // Values that are missing or fail to parse become NaN (the
                                    // fallback passed in), which leaves a gap in that series at
                                    // this index.
                                    YValuesColumn.Add(DataConvert.Object2Double(intev.ExgSetlFrnCyAmt, double.NaN));
                                    YValuesLineA.Add(DataConvert.Object2Double(intev.TxnPrc, double.NaN));
                                    YValuesLineB.Add(DataConvert.Object2Double(intev.CurMktPrc, double.NaN));
                                    YValuesLineC.Add(DataConvert.Object2Double(intev.TrgtPrc, double.NaN));

                                }
                            }
                        }

                        // A line is shown only when it has at least one real value on the current
                        // page.
                        IsShowLineA = false;
                        IsShowLineB = false;
                        IsShowLineC = false;
                        if (YValuesLineA.Count > 0)
                        {
                            foreach (var a in YValuesLineA)
                            {
                                if (!double.IsNaN(a))
                                {
                                    IsShowLineA = true;
                                }
                            }
                        }
                        if (YValuesLineB.Count > 0)
                        {
                            foreach (var b in YValuesLineB)
                            {
                                if (!double.IsNaN(b))
                                {
                                    IsShowLineB = true;
                                }
                            }
                        }
                        if (YValuesLineC.Count > 0)
                        {
                            foreach (var b in YValuesLineC)
                            {
                                if (!double.IsNaN(b))
                                {
                                    IsShowLineC = true;
                                }
                            }
                        }

                        // Bounds come from all non-NaN prices of the three lines. The range is
                        // widened by 80% below and 10% above. Example: prices from 6.9 to 7.1 give
                        // a span of 0.2, so the bounds are 6.74 and 7.12. If all prices are equal,
                        // both bounds equal that price.
                        List<double> amt = new List<double>();
                        amt.AddRange(YValuesLineA);
                        amt.AddRange(YValuesLineB);
                        amt.AddRange(YValuesLineC);
                        amt.RemoveAll((double n) => double.IsNaN(n));
                        if (amt.Count > 0)
                        {
                            var maxAmt1 = amt.Max();
                            var minAmt1 = amt.Min();
                            MinPrice = minAmt1 - (maxAmt1 - minAmt1) / 10 * 8;
                            MaxPrice = maxAmt1 + (maxAmt1 - minAmt1) / 10;
                        }
                        // Leaves 10% headroom above the largest amount on the page.
                        if (YValuesColumn.Count > 0)
                        {
                            MaxAmt = YValuesColumn.Max() * 1.1;
                        }
                    }

                }

            }
        }

        private void RefreshChart(String param)
        {
            // This assignment already redraws through the StartRow setter. MaxStartRow is then
            // zeroed and the chart drawn again, which sets MaxStartRow anew only if a matching
            // group exists.
            StartRow = 0;
            MaxStartRow = 0;
            SetChartData(param);
        }

        /// <summary>
        /// 设置报告
        /// </summary>
        /// <param name="param"></param>
        private void SetNotes(string param)
        {
            // Notes stay empty unless a matching summary group exists and the needed prices parse.
            Notes = "";
            string format1 = "评价周期内总{0}{1}，加权价格为{2}，该价格{3}评价区间内平均目标价格{4}，产生汇兑损益{5}，该价格{6}评价区间内市场价格{7}，参考汇兑损益{8}。";
            string format2 = "评价周期内总{0}{1}，加权价格为{2}，该价格{3}评价区间内市场价格{4}，参考汇兑损益{5}。";
            if (response != null && response.HdgAssInfoSumGroup != null && response.HdgAssInfoSumGroup.Count > 0)
            {
                foreach (var g in response.HdgAssInfoSumGroup)
                {
                    // Only the first summary group for the chosen code is used, and only its first
                    // interval entry; every branch returns after it.
                    if (g.IntervalInfoGroup != null && g.IntervalInfoGroup.Count > 0 && g.FnMktBsnTpCd == param)
                    {
                        var p = g.IntervalInfoGroup[0];
                        var a = p.TxnPrc.ToNullableDecimal();
                        var b = p.CurMktPrc.ToNullableDecimal();
                        var c = p.TrgtPrc.ToNullableDecimal();
                        var d = p.ExgSetlFrnCyAmt.ToNullableDecimal();
                        var e = p.FrCltFxTDBPAndLossAmt.ToNullableDecimal();
                        var f = p.FrCltFxTnBPAndLossAmt.ToNullableDecimal();
                        // Without a market price no sentence is written.
                        if (string.IsNullOrEmpty(p.CurMktPrc))
                        {
                            return;
                        }
                        // Without a target price, the shorter format compares the weighted price
                        // only with the market price and reports amount e. Any difference that is
                        // not positive, including zero, reads as 低于.
                        if (string.IsNullOrEmpty(p.TrgtPrc))
                        {
                            if (a.HasValue && b.HasValue)
                            {
                                Notes = string.Format(format2, "01".Equals(param) ? "结汇" : "购汇", d.HasValue ? d.Value.ToString("N2") : "",
                                    p.TxnPrc, (a.Value - b.Value) > 0 ? "高于" : "低于", p.CurMktPrc, e.HasValue ? e.Value.ToString("N2") : "");
                            }
                            return;
                        }
                        // With all three prices, the sentence compares the weighted price with the
                        // target price (reporting f) and with the market price (reporting e).
                        // Amounts are shown as N2, or left blank when they do not parse.
                        if (a.HasValue && b.HasValue && c.HasValue)
                        {
                            Notes = string.Format(format1, "01".Equals(param) ? "结汇" : "购汇", d.HasValue ? d.Value.ToString("N2") : "",
                                p.TxnPrc, (a.Value - c.Value) > 0 ? "高于" : "低于", p.TrgtPrc, f.HasValue ? f.Value.ToString("N2") : "",
                                (a.Value - b.Value) > 0 ? "高于" : "低于", p.CurMktPrc, e.HasValue ? e.Value.ToString("N2") : "");
                        }
                        return;
                    }
                }

            }
        }

        private void ShowSelectValue(int seq)
        {
            ExgSetlFrnCyAmt = "";
            TxnPrc = "";
            CurMktPrc = "";
            TrgtPrc = "";

            // seq is a position in the current page's series. A negative or out-of-range position
            // leaves the matching text blank, and NaN also shows as blank.
            if (seq >= 0)
            {
                if (seq < YValuesColumn.Count)
                {
                    ExgSetlFrnCyAmt = double.IsNaN(YValuesColumn[seq]) ? "" : YValuesColumn[seq].ToString("N0");
                }
                if (seq < YValuesLineA.Count)
                {
                    TxnPrc = double.IsNaN(YValuesLineA[seq]) ? "" : YValuesLineA[seq].ToString("N4");
                }
                if (seq < YValuesLineB.Count)
                {
                    CurMktPrc = double.IsNaN(YValuesLineB[seq]) ? "" : YValuesLineB[seq].ToString("N4");
                }
                if (seq < YValuesLineC.Count)
                {
                    TrgtPrc = double.IsNaN(YValuesLineC[seq]) ? "" : YValuesLineC[seq].ToString("N4");
                }
            }
        }



        private List<IntervalInfoReq> PoConvert()
        {
            // Returns null only when ListData is null; otherwise one request entry per row, in row
            // order.
            List<IntervalInfoReq> list = null;
            if (ListData != null)
            {
                list = new List<IntervalInfoReq>();
                foreach (var model in ListData)
                {
                    IntervalInfoReq interval = new IntervalInfoReq();
                    interval.ShowFrqCd = model.ShowFrqCd;
                    interval.TrgtPrc = model.TrgtPrc;
                    // The start month becomes its first day: "yyyy-MM" turns into "yyyyMM01". This
                    // relies on DataCheck having ensured both months are filled.
                    interval.TxnSrtDt = model.StartTime.Replace("-", "") + "01";
                    // The end month becomes its last day, so each interval covers whole calendar
                    // months.
                    interval.TxnTmDt = GetLastDate(model.EndTime.Replace("-", ""));
                    list.Add(interval);
                }
            }
            return list;
        }

        private string GetLastDate(string date)
        {
            // Takes a "yyyyMM" string: first day of that month, plus one month, minus one day.
            // Example: a February input returns the 28th or 29th as yyyyMMdd. Input in any other
            // form throws FormatException.
            DateTime dt = DateTime.ParseExact(date + "01", "yyyyMMdd", CultureInfo.InvariantCulture);
            dt = dt.AddMonths(1).AddDays(-1);
            return dt.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        private bool CheckYear(String start, String end)
        {
            bool a = false;
            try
            {
                DateTime dt1 = DateTime.ParseExact(start + "-01", "yyyy-MM-dd", CultureInfo.InvariantCulture);
                DateTime dt2 = DateTime.ParseExact(end + "-01", "yyyy-MM-dd", CultureInfo.InvariantCulture);
                // Whole years here means the month after the end month equals the start month;
                // years are not compared. Example: a start in March and an end in February of the
                // next year passes. So does January to December of one year.
                if (dt2.AddMonths(1).Month == dt1.Month)
                {
                    a = true;
                }
            }
            catch (Exception e)
            {
                // A month that fails to parse is logged and counts as not whole years.
                LogHelper.Error(e);
            }
            return a;
        }

        private bool DataCheck()
        {
            // Checks stop at the first problem, with a single message.
            if (CurrencyPair == null)
            {
                ConfirmMessageBox.Show("未选择货币对");
                return false;
            }

            if (ListData != null && ListData.Count > 0)
            {
                foreach (var m in ListData)
                {
                    if (string.IsNullOrEmpty(m.ShowFrqCd))
                    {
                        ConfirmMessageBox.Show("有未填写的展示频率，请填写");
                        return false;
                    }
                    if (string.IsNullOrEmpty(m.StartTime) || string.IsNullOrEmpty(m.EndTime))
                    {
                        ConfirmMessageBox.Show("有未填写的开始时间或结束时间，请填写");
                        return false;
                    }
                    // These are the same rules the date handlers apply, rechecked here for rows
                    // whose values did not pass through those handlers one by one.
                    if (m.ShowFrqCd == "02" && !CheckYear(m.StartTime, m.EndTime))
                    {
                        ConfirmMessageBox.Show("开始时间与结束日期需为整年，请调整");
                        return false;
                    }
                    // Plain string comparison is valid because both values are zero-padded
                    // "yyyy-MM".
                    if (m.StartTime.CompareTo(m.EndTime) > 0)
                    {
                        ConfirmMessageBox.Show($"结束时间 ({m.EndTime}) 不能小于开始时间 ({m.StartTime})，请调整");
                        return false;
                    }

                    // Every ordered pair of rows is compared. The four inclusive tests reject a
                    // shared start or end month, either endpoint of m falling inside mm, and mm
                    // starting or ending inside m.
                    foreach (var mm in ListData)
                    {
                        if (m != mm && !string.IsNullOrEmpty(mm.StartTime) && !string.IsNullOrEmpty(mm.EndTime))
                        {
                            if (mm.StartTime.CompareTo(m.StartTime) <= 0 && mm.EndTime.CompareTo(m.StartTime) >= 0)
                            {
                                ConfirmMessageBox.Show("时间区间不能重叠");
                                return false;
                            }

                            if (!string.IsNullOrEmpty(m.EndTime) && mm.StartTime.CompareTo(m.StartTime) >= 0
                                && mm.StartTime.CompareTo(m.EndTime) <= 0)
                            {
                                ConfirmMessageBox.Show("时间区间不能重叠");
                                return false;
                            }

                            // The third and fourth tests match those in OnEndDateChange, applied
                            // to m's end month.
                            if (mm.StartTime.CompareTo(m.EndTime) <= 0 && mm.EndTime.CompareTo(m.EndTime) >= 0)
                            {
                                ConfirmMessageBox.Show("时间区间不能重叠");
                                return false;
                            }

                            if (!string.IsNullOrEmpty(m.StartTime) && mm.EndTime.CompareTo(m.EndTime) <= 0
                                && mm.EndTime.CompareTo(m.StartTime) >= 0)
                            {
                                ConfirmMessageBox.Show("时间区间不能重叠");
                                return false;
                            }
                        }
                    }
                }
            }
            else
            {
                ConfirmMessageBox.Show("未输入数据");
                return false;
            }
            return true;
        }

        #endregion End Region
        #endregion

        #region 构造方法        
        /// <summary>        
        /// 套保评价 ViewModel 构造方法        
        /// </summary>        
        public HedgingEvaluationViewModel()
        {
            // The service is created directly, and every query in this class goes through this one
            // instance.
            iHedgingEvaluationBllService = new HedgingEvaluationBllService();
        }
        #endregion end Region

        #region 方法       
        ///<summary>      
        ///视图加载      
        ///</summary>      
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Sets up the chart collections, page size and choice lists that the redraw and add
            // actions need.
            Init();
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            // On a pair change, every row takes the new symbol and has its target price cleared.
            if (propertyName == "CurrencyPair")
            {
                if (ListData != null && ListData.Count > 0)
                {
                    foreach (HedgingEvaluationModel m in ListData)
                    {
                        m.TrgtPrc = "";
                        m.Symbol = CurrencyPair;
                    }
                }
            }
        }

        /// <summary>        
        /// 数据初始化        
        /// </summary>        
        private void Init()
        {
            try
            {
                // Defaults used until the first result is drawn.
                MinPrice = 0;
                MaxPrice = 10;
                MaxAmt = 10000;
                XLabels = new List<string>();
                XLabelHighLights = new List<string>();
                YValuesColumn = new ChartValues<double>();
                YValuesLineA = new ChartValues<double>();
                YValuesLineB = new ChartValues<double>();
                YValuesLineC = new ChartValues<double>();
                FormatterN0 = x => x.ToString("N0");
                FormatterN4 = x => x.ToString("N4");
                // Must be set before any redraw, since it bounds the paging window and
                // MaxStartRow.
                rowsPerPage = 15;
                #region 获取页面数据
                SafeLoadOperation(() =>
                {
                    // The default buy/sell code is set through SafeLoadOperation.
                    BuySell = "01";
                });
                List<Param> list = new List<Param>();
                list.Add(new Param() { ParVal = "01", ParmNm = "月", ParmEngNm = "Month" });
                list.Add(new Param() { ParVal = "02", ParmNm = "年", ParmEngNm = "Year" });
                TenorList = new ObservableCollection<Param>(list);
                InitTimeList();

                // This local variable is separate from the response field, so loading the currency
                // pairs leaves the evaluation result untouched.
                var response = iHedgingEvaluationBllService.SelectA0551EA21("3");
                CurrencyPairList = new ObservableCollection<CCYPAIRVo>();
                if (response != null && response.CCYPAIRGUP != null && response.CCYPAIRGUP.Count > 0)
                {
                    CurrencyPairList.AddRange(response.CCYPAIRGUP);
                }
                #endregion
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "Init fail", new ExceptonMessageWindow());
            }
        }

        private void InitTimeList()
        {
            DateTime start;
            // The list begins in January of the current year. During the first three days of a
            // year it begins a year earlier.
            if (System.DateTime.Now.DayOfYear <= 3)
            {
                start = new DateTime(System.DateTime.Now.Year - 1, 1, 1);
            }
            else
            {
                start = new DateTime(System.DateTime.Now.Year, 1, 1);
            }
            // One entry is added per month until the month start reaches the current time plus
            // five years, so the month of that anniversary is included when the current day is
            // past the 1st.
            while (start < System.DateTime.Now.AddYears(5))
            {
                // The month is padded to two digits, which keeps the strings sortable by plain
                // comparison.
                string timeStr = start.Year + "-" + (start.Month >= 10 ? start.Month + "" : "0" + start.Month);
                TimeList.Add(timeStr);
                start = start.AddMonths(1);
            }
        }

        #endregion
    }
}
