/*
 * A two-month date-range picker in which two date panels show adjacent months and share one
 * selected start and end. Clicks on either panel arrive in OnDateChanged. The first click sets
 * start and end to that day, and while IsSelectStart is true, MouseOverDate previews the end. The
 * second click fixes the end, swapping if it is earlier, and raises DateRangeChanged. Init loads a
 * range and a display flag, and any DateChanged that arrives while it runs is ignored.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Velritor.Frame.CommonControl.DateRangePlus
{
    /// <summary>
    /// 日期范围选择
    /// </summary>
    public partial class DateRangeUI : UserControl
    {
        /// <summary>
        /// Used with the invariant culture, so the text boxes show the same format under any user
        /// locale.
        /// </summary>
        public static readonly string DateFormat = "yyyy-MM-dd";

        List<DateTime> _WorkDays;
        List<DateTime> _Holidays;

        /// <summary>
        /// Counts clicks since the last reset: 0 means the next click starts a range, 1 means it
        /// completes one, and 2 triggers a reset.
        /// </summary>
        int _ClickCount;

        /// <summary>
        /// True only while Init runs, so OnDateChanged ignores panel changes made during setup.
        /// </summary>
        bool binding;

        /// <summary>
        /// Raised only when a second click completes a range; its argument is a new plain object
        /// carrying no data.
        /// </summary>
        public event EventHandler<object> DateRangeChanged;

        /// <summary>
        /// Raised on both the first and the second click of a range.
        /// </summary>
        public event Action DateClick;

        /// <summary>
        /// 是否允许选择未来时间，false不允许
        /// </summary>
        public bool EnableFutureDates { get; set; }

        /// <summary>
        /// By default the left panel shows last month and the right panel this month. Each header
        /// is bound to its own panel and to the other one; the left header shows only the previous
        /// arrow, the right header only the next arrow.
        /// </summary>
        public DateRangeUI()
        {
            _WorkDays = new List<DateTime>() ;
            _Holidays = new List<DateTime>() ;

            this.InitializeComponent();

            datePanel1.Init(this);
            datePanel2.Init(this);

            datePanel1.DisplayDate = DateTime.Now.AddMonths(-1);
            datePanel2.DisplayDate = DateTime.Now;
            datePanel1.DateChanged += new EventHandler<DateTime>(OnDateChanged);
            datePanel2.DateChanged += new EventHandler<DateTime>(OnDateChanged);
            header1.BindDatePanel(datePanel1, datePanel2);
            header2.BindDatePanel(datePanel2, datePanel1);
            header1.SetPrevNextVisible(true, false);
            header2.SetPrevNextVisible(false, true);
        }

        
        /// <summary>
        /// EnableFutureDates is copied to the panels here, so it must be set before calling Init.
        /// The click state is reset, and the flag decides which text boxes are filled and which
        /// months are shown.
        /// </summary>
        public void Init(DateTime start, DateTime end, DateRangeInputUI.Enums flag)
        {
            datePanel1.EnableFutureDates = EnableFutureDates;
            datePanel2.EnableFutureDates = EnableFutureDates;

            binding = true;
            _ClickCount = 0;
            IsSelectStart = false;
            IsSelectEnd = false;

            DateStart = start;
            DateEnd = end;


            datePanel1.Flag = flag;
            datePanel2.Flag = flag;
            switch (flag)
            {
                case DateRangeInputUI.Enums.all:

                    tbStart.Text = DateStart.ToString(DateFormat, System.Globalization.CultureInfo.InvariantCulture);
                    tbEnd.Text = DateEnd.ToString(DateFormat, System.Globalization.CultureInfo.InvariantCulture);

                    datePanel2.DisplayDate = DateEnd;

                    // When start and end fall in the same month, the left panel steps back one
                    // month, so both panels never show that month.
                    if (DateStart.Year == DateEnd.Year && DateStart.Month == DateEnd.Month)
                    {
                        datePanel1.DisplayDate = DateStart.AddMonths(-1);
                    }
                    else
                    {
                        datePanel1.DisplayDate = DateStart;
                    }
                    break;

                // Only the start is known, so the end box is blank and the panels show the start
                // month and the one after.
                case DateRangeInputUI.Enums.left:
                    tbStart.Text = DateStart.ToString(DateFormat, System.Globalization.CultureInfo.InvariantCulture);
                    tbEnd.Text = "";
                    datePanel1.DisplayDate = DateStart;
                    datePanel2.DisplayDate = DateStart.AddMonths(1);
                    break;

                case DateRangeInputUI.Enums.right:
                    tbStart.Text = "";
                    tbEnd.Text = DateEnd.ToString(DateFormat, System.Globalization.CultureInfo.InvariantCulture);
                    datePanel2.DisplayDate = DateEnd;
                    datePanel1.DisplayDate = DateEnd.AddMonths(-1);
                    break;

                // No range is known, so placeholder texts are shown, with this month on the right
                // panel.
                case DateRangeInputUI.Enums.no:
                    tbStart.Text = "开始日期";
                    tbEnd.Text = "结束日期";
                    datePanel2.DisplayDate = DateTime.Now.Date;
                    datePanel1.DisplayDate = DateTime.Now.Date.AddMonths(-1);
                    break;
            }
            binding = false;
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime DateStart
        {
            get
            {
                // The getter reads only datePanel1; the setter writes both panels so they stay in
                // agreement.
                return datePanel1.SeletedStart;
            }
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
            get
            {
                return datePanel1.SeletedEnd;
            }
            set
            {
                datePanel1.SeletedEnd = value;
                datePanel2.SeletedEnd = value;
            }
        }

        /// <summary>
        /// Write-only. It moves the tentative end on both panels and redraws them, but only while
        /// IsSelectStart is true; the first click sets that flag and Init clears it.
        /// </summary>
        public DateTime MouseOverDate
        {
            set
            {
                if (IsSelectStart)
                {
                    datePanel1.SeletedEnd = value;
                    datePanel2.SeletedEnd = value;
                    datePanel1.RefreshSelection(true);
                    datePanel2.RefreshSelection(true);
                }
            }
        }

        public bool IsSelectStart
        {
            get;
            set;
        }

        public bool IsSelectEnd
        {
            get;
            set;
        }

        void OnDateChanged(object sender, DateTime e)
        {
            if (binding) return;
            // Any click switches both panels to all mode, so a range started from the left, right
            // or no flag shows both ends afterwards.
            datePanel2.Flag = DateRangeInputUI.Enums.all;
            datePanel1.Flag = DateRangeInputUI.Enums.all;
            // On the click after a completed range, the count drops from 2 to 0 and both panels
            // clear the old highlight before a new start is set.
            if (_ClickCount >= 2)
            {
                _ClickCount %= 2;
                datePanel1.ResetSelection();
                datePanel2.ResetSelection();
            }

            bool changed = false;
            switch (_ClickCount)
            {
                // The first click gives a one-day range, with start and end both set to the
                // clicked day.
                case 0:
                    DateStart = e;
                    IsSelectStart = true;
                    DateEnd = DateStart;
                    datePanel1.RefreshSelection(true);
                    datePanel2.RefreshSelection(true);
                    if (DateClick != null)
                    {
                        DateClick();
                    }
                    break;
                case 1:
                    // A second date earlier than the start swaps them: a first click on the 20th
                    // and a second on the 5th give a range from the 5th to the 20th.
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
                    changed = true;

                    if (DateClick != null)
                    {
                        DateClick();
                    }
                    break;
            }

            // The count is incremented after the switch, so the next click takes the other case.
            _ClickCount++;

            if (changed)
            {
                OnDateRangeChanged(new object());
            }

        }

        void OnDateRangeChanged(object args)
        {
            // The local copy keeps a subscriber removed between the null check and the call from
            // causing a null invocation.
            var handler = DateRangeChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
