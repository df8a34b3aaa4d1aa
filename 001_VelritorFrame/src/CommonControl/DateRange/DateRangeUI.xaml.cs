/*
 * Lets the user pick a date range with two clicks on two side-by-side month panels. Both panels
 * share one selection: the DateStart and DateEnd setters write to each panel, the getters read
 * datePanel1, and both panels' DateChanged events go to one handler. The first click sets start
 * and end to the clicked day. The second click sets the end, putting the earlier day first, and
 * raises DateRangeChanged; a third click starts over. Init loads a range and resets the click
 * state, and DateClick is raised on each click that is counted.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl.DateRange
{
    /// <summary>
    /// 日期范围UI
    /// </summary>
    public partial class DateRangeUI : UserControl
    {
        /// <summary>
        /// 日期格式字符串
        /// </summary>
        public static readonly string DateFormat = "yyyy/MM/dd";


        /// <summary>
        /// Number of clicks handled since the last Init or reset: 0 waits for a start, 1 waits for
        /// an end, and 2 means a range is complete.
        /// </summary>
        private int selectClickCount = 0;

        /// <summary>
        /// True only while Init runs, so DateChanged events that panels raise while Init sets their
        /// display dates are ignored and not counted as clicks.
        /// </summary>
        private bool preventDateChanged;

        /// <summary>
        /// 日期范围变化事件
        /// </summary>
        public event EventHandler<object> DateRangeChanged;

        /// <summary>
        /// 允许选择包含的年月日
        /// </summary>
        public bool EnableFutureDates { get; set; }

        /// <summary>
        /// 单击事件
        /// </summary>
        public event Action DateClick;

        public DateRangeUI()
        {
            InitializeComponent();

            datePanel1.Init(this);
            datePanel2.Init(this);

            // At construction the left panel shows the month before the right panel's month.
            datePanel1.DisplayDate = DateTime.Now.AddMonths(-1);
            datePanel2.DisplayDate = DateTime.Now;

            datePanel1.DateChanged += datePanel_DateChanged;
            datePanel2.DateChanged += datePanel_DateChanged;

            // Each header is given its own panel first and the other panel second.
            header1.BindDatePanel(datePanel1, datePanel2);
            header2.BindDatePanel(datePanel2, datePanel1);

            header1.SetPrevNextVisible(true, false);
            header2.SetPrevNextVisible(false, true);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="start">起始日期</param>
        /// <param name="end">结束日期</param>
        public void Init(DateTime start,DateTime end)
        {
            datePanel1.EnableFutureDates = EnableFutureDates;
            datePanel2.EnableFutureDates = EnableFutureDates;

            preventDateChanged = true;
            // Clearing the count and both flags makes the next click choose a new start and turns
            // off hover previews until that click.
            selectClickCount = 0;
            IsSelectStart = false;
            IsSelectEnd = false;

            DateStart = start;
            DateEnd = end;

            tbStart.Text = DateStart.ToString(DateFormat, System.Globalization.CultureInfo.InvariantCulture);
            tbEnd.Text = DateEnd.ToString(DateFormat, System.Globalization.CultureInfo.InvariantCulture);

            datePanel2.DisplayDate = DateEnd; // 先设置右边，因为判断不出当前选中的是哪边

            // The left panel shows the start's month, or the month before it when start and end
            // fall in the same month of the same year, so the two panels show different months;
            // for example, a range inside one month puts the previous month on the left.
            if (DateStart.Year == DateEnd.Year)
            {
                if (DateStart.Month == DateEnd.Month)
                {
                    datePanel1.DisplayDate = DateStart.AddMonths(-1);
                }
                else
                {
                    datePanel1.DisplayDate = DateStart;
                }
            }
            else
            {
                datePanel1.DisplayDate = DateStart;
            }

            preventDateChanged = false;
        }

        /// <summary>
        /// 起始日期
        /// </summary>
        public DateTime DateStart
        {
            // Reads datePanel1 alone; every setter writes both panels, so they hold the same
            // value.
            get { return datePanel1.SeletedStart; }
            set
            {
                datePanel1.SeletedStart = value;
                datePanel2.SeletedStart = value;
            }
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime DateEnd
        {
            get { return datePanel1.SeletedEnd; }
            set
            {
                datePanel1.SeletedEnd = value;
                datePanel2.SeletedEnd = value;
            }
        }

        /// <summary>
        /// 鼠标所在日期
        /// </summary>
        public DateTime MouseOverDate
        {
            set
            {
                // Has an effect only while IsSelectStart is true, which the first click sets and
                // Init clears; it previews the range by moving the end to the hovered day in both
                // panels.
                if (IsSelectStart)
                {
                    datePanel1.SeletedEnd = value;
                    datePanel2.SeletedEnd = value;
                    datePanel1.RefreshSelection(true);
                    datePanel2.RefreshSelection(true);
                }
            }
        }

        /// <summary>
        /// 是否已选择起始日期
        /// </summary>
        public bool IsSelectStart { get; set; }
        /// <summary>
        /// 是否已选择结束日期
        /// </summary>
        public bool IsSelectEnd { get; set; }

        private void datePanel_DateChanged(object sender, DateTime e)
        {
            if (preventDateChanged) return;

            // A click after a complete range wraps the count back to 0 and clears both panels'
            // highlighting, so that click begins a new range.
            if (selectClickCount >= 2)
            {
                selectClickCount %= 2;
                datePanel1.ResetSelection();
                datePanel2.ResetSelection();
            }

            bool isCompleteClick = false;
            switch (selectClickCount)
            {
                case 0:
                    DateStart = e;
                    IsSelectStart = true;
                    DateEnd = DateStart; // 起点和终点面板都要参照，保持一样
                    datePanel1.RefreshSelection(true);
                    datePanel2.RefreshSelection(true);
                    DateClick?.Invoke();
                    break;
                case 1:

                    // An end click before the start swaps the two: a first click on day 10 and a
                    // second on day 3 give start 3 and end 10. Clicking the start day again gives
                    // a one-day range.
                    if (e < datePanel1.SeletedStart)
                    {
                        DateEnd = DateStart;
                        DateStart = e;
                    }
                    else
                    {
                        DateEnd = e;
                    }

                    IsSelectEnd = true;
                    isCompleteClick = true;
                    DateClick?.Invoke();
                    break;
            }

            // The count is increased before DateRangeChanged is raised, so a subscriber that calls
            // Init during the event leaves the count at 0.
            selectClickCount++;

            // DateRangeChanged is raised only when the second click completes the range, not on
            // the first click.
            if (isCompleteClick) OnDateRangeChanged(new object());
        }

        //引发日期范围变化事件
        private void OnDateRangeChanged(object e)
        {
            DateRangeChanged?.Invoke(this, e);
        }
    }
}
