/*
 * Shows one month as a 6 by 7 grid of check boxes under Monday-first weekday headers, and paints
 * each day from the current selection and the Flag mode. Setting DisplayDate works out the month's
 * first and last day, stores a date in every cell's Tag, enables or disables future days and
 * repaints each cell; RefreshSelection repaints from the stored Tags without changing which days
 * are shown. A user check or uncheck switches Flag to all and raises DateChanged with the clicked
 * date, and hovering a cell passes its date to ParentPanel.MouseOverDate. isSetfromCode is raised
 * around every code-driven IsChecked change so the Checked handler ignores it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;
using Allemex.Core.Skin;

namespace Velritor.Frame.CommonControl.DateRangePlus
{
    /// <summary>
    /// DatePanel.xaml 的交互逻辑
    /// </summary>
    public partial class DatePanel : UserControl
    {
        /// <summary>
        /// Indexed [week row][weekday column]; row 0 sits in grid row 1 because grid row 0 holds
        /// the weekday headers.
        /// </summary>
        private CheckBox[][] chks;
        /// <summary>
        /// Read only inside SetDates, so changing it takes effect the next time DisplayDate is set.
        /// </summary>
        private bool _EnableFutureDates = false;
        public bool EnableFutureDates
        {
            get { return _EnableFutureDates; }
            set{ _EnableFutureDates = value; }
        }

        /// <summary>
        /// The default DateTime value stands for no chosen start; ResetSelection puts it back.
        /// </summary>
        DateTime _SeletedStart = new DateTime();
        public DateTime SeletedStart
        {
            get { return _SeletedStart; }
            set { _SeletedStart = value; }
        }
        DateTime _SeletedEnd = new DateTime();
        public DateTime SeletedEnd
        {
            get { return _SeletedEnd; }
            set { _SeletedEnd = value; }
        }

        DateRangeUI _ParentPanel;
        public DateRangeUI ParentPanel
        {
            get { return _ParentPanel; }
            set { _ParentPanel = value; }
        }

        /// <summary>
        /// Raised for both check and uncheck, with the clicked CheckBox as sender and its Tag date
        /// as the argument.
        /// </summary>
        public event EventHandler<DateTime> DateChanged;
        /// <summary>
        /// Raised after the grid has been refilled for the new month.
        /// </summary>
        public event EventHandler<DateTime> DisplayDateChanged;

        /// <summary>
        /// Chooses the painting rule in Freshview: all bands between the two ends, left bands after
        /// the start, right bands before the end, and no clears everything.
        /// </summary>
        public DateRangeInputUI.Enums Flag;

        public DatePanel()
        {
            // Assigns the field rather than the property, so SetDates does not run here and no
            // DisplayDateChanged event is raised.
            _DisplayDate = DateTime.Now;
            InitializeComponent();
            // The grid built by BuildGrid() has no dates in its Tag until DisplayDate is set.
            // SetDates(DateTime) is what fills them.
            ResetSelection();

            BuildGrid();
        }
        /// <summary>
        /// Only clears the values; the cells keep their look until RefreshSelection or SetDates
        /// repaints them.
        /// </summary>
        public void ResetSelection()
        {
            SeletedStart = new DateTime();
            SeletedEnd = new DateTime();
        }
        /// <summary>
        /// Redraws every cell from the current selection and Flag without changing which days are
        /// shown. Tag must already hold a date, which SetDates(DateTime) sets.
        /// </summary>
        public void RefreshSelection(bool hasEnd)
        {
            // Keeps the IsChecked changes made by Freshview from reaching the Checked handler.
            isSetfromCode = true;
            for (int i = 0; i < chks.Length; i++)
            {
                for (int j = 0; j < chks[i].Length; j++)
                {
                    var day = (DateTime)chks[i][j].Tag;
                    Freshview(i, j, day);
                }
            }
            isSetfromCode = false;
        }
        void Freshview(int i, int j, DateTime day)
        {
            // Leading and trailing days from the neighbouring months return here unchecked and
            // dimmed, whatever Flag is.
            if (day < DateStart || day > DateEnd)
            {
                chks[i][j].IsChecked = false;
                chks[i][j].Background = Brushes.Transparent;
                chks[i][j].BorderBrush = Brushes.Transparent;
                chks[i][j].Padding = new System.Windows.Thickness(0);
                chks[i][j].Margin = new System.Windows.Thickness(3, 0, 3, 0);
                ThemeManager.Instance.SetDynamicResourceKey(chks[i][j], CheckBox.ForegroundProperty, "CommonTitleText2222"); 
                return;
            }
            switch (Flag)
            {
                default:
                      break;
                case DateRangeInputUI.Enums.all:
                    ThemeManager.Instance.SetDynamicResourceKey(chks[i][j], CheckBox.ForegroundProperty, "CommonTitleText22");
                    // Example: start on the 5th and end on the 12th gives checked marks on the 5th
                    // and 12th and the band on the 6th to the 11th.
                    chks[i][j].IsChecked = (day == SeletedStart || day == SeletedEnd);
                    DateTime s = SeletedStart;
                    DateTime e = SeletedEnd;
                    // The swap lets the band draw even when the end was picked before the start.
                    if (s > e)
                    {
                        s = SeletedEnd;
                        e = SeletedStart;
                    }
                    // Strict comparisons keep the two end days out of the band; they show only as
                    // checked.
                    if (day > s && day < e)
                    {

                        ThemeManager.Instance.SetDynamicResourceKey(chks[i][j], CheckBox.BackgroundProperty, "CommonDateTimeSelect1");
                        ThemeManager.Instance.SetDynamicResourceKey(chks[i][j], CheckBox.BorderBrushProperty, "CommonDateTimeSelect1");
                        // Moving the 3-pixel gap from Margin into Padding lets band backgrounds
                        // reach their neighbours, so the range reads as one strip.
                        chks[i][j].Padding = new System.Windows.Thickness(3, 0, 3, 0);
                        chks[i][j].Margin = new System.Windows.Thickness(0);
                    }
                    else
                    {
                        chks[i][j].Background = Brushes.Transparent;
                        chks[i][j].BorderBrush = Brushes.Transparent;
                        chks[i][j].Padding = new System.Windows.Thickness(0);
                        chks[i][j].Margin = new System.Windows.Thickness(3, 0, 3, 0);

                    }
                    break;
                // Open-ended range: only the start is checked, and every later day of the month is
                // banded.
                case DateRangeInputUI.Enums.left:
                    ThemeManager.Instance.SetDynamicResourceKey(chks[i][j], CheckBox.ForegroundProperty, "CommonTitleText22");
                    chks[i][j].IsChecked = (day == SeletedStart);
                    DateTime start = SeletedStart;
                    if (day > start)
                    {
                        ThemeManager.Instance.SetDynamicResourceKey(chks[i][j], CheckBox.BackgroundProperty, "CommonDateTimeSelect1");
                        ThemeManager.Instance.SetDynamicResourceKey(chks[i][j], CheckBox.BorderBrushProperty, "CommonDateTimeSelect1");
                        chks[i][j].Padding = new System.Windows.Thickness(3, 0, 3, 0);
                        chks[i][j].Margin = new System.Windows.Thickness(0);
                    }
                    else
                    {
                        chks[i][j].Background = Brushes.Transparent;
                        chks[i][j].BorderBrush = Brushes.Transparent;
                        chks[i][j].Padding = new System.Windows.Thickness(0);
                        chks[i][j].Margin = new System.Windows.Thickness(3, 0, 3, 0);

                    }
                    break;
                // Mirror of left: only the end is checked, and every earlier day of the month is
                // banded.
                case DateRangeInputUI.Enums.right:
                     ThemeManager.Instance.SetDynamicResourceKey(chks[i][j], CheckBox.ForegroundProperty, "CommonTitleText22");
                    chks[i][j].IsChecked = (day == SeletedEnd);
                    DateTime end = SeletedEnd;
                    if (day < end)
                    {
                        ThemeManager.Instance.SetDynamicResourceKey(chks[i][j], CheckBox.BackgroundProperty, "CommonDateTimeSelect1");
                        ThemeManager.Instance.SetDynamicResourceKey(chks[i][j], CheckBox.BorderBrushProperty, "CommonDateTimeSelect1");
                        chks[i][j].Padding = new System.Windows.Thickness(3, 0, 3, 0);
                        chks[i][j].Margin = new System.Windows.Thickness(0);
                    }
                    else
                    {
                        chks[i][j].Background = Brushes.Transparent;
                        chks[i][j].BorderBrush = Brushes.Transparent;
                        chks[i][j].Padding = new System.Windows.Thickness(0);
                        chks[i][j].Margin = new System.Windows.Thickness(3, 0, 3, 0);

                    }
                    break;
                case DateRangeInputUI.Enums.no:
                    ThemeManager.Instance.SetDynamicResourceKey(chks[i][j], CheckBox.ForegroundProperty, "CommonTitleText22");
                    chks[i][j].IsChecked = false;
                    chks[i][j].Background = Brushes.Transparent;
                    chks[i][j].BorderBrush = Brushes.Transparent;
                    chks[i][j].Padding = new System.Windows.Thickness(0);
                    chks[i][j].Margin = new System.Windows.Thickness(3, 0, 3, 0);
                    break;
            }

        }
        /// <summary>
        /// True while code changes IsChecked, so the Checked handler returns early.
        /// </summary>
        bool isSetfromCode = false;
        private void Checked(object sender, RoutedEventArgs e)
        {
            if (isSetfromCode)
            {
                return;
            }
            // Any user click turns the panel to two-ended mode, whatever mode it was in before.
            Flag = DateRangeInputUI.Enums.all;
            CheckBox chk = sender as CheckBox;
            DateTime day = (DateTime)chk.Tag;
            // A click on a day outside the shown month is undone, and the Unchecked it raises is
            // ignored by the guard, but DateChanged below still fires with that date.
            if (day < DateStart || day > DateEnd)
            {
                isSetfromCode = true;
                chk.IsChecked = false;
                isSetfromCode = false;
            }
            if (DateChanged != null)
            {
                DateChanged(chk, (DateTime)chk.Tag);
            }
        }
        /// <summary>
        /// Must run before the pointer enters a cell, since Chk_MouseEnter writes to ParentPanel.
        /// </summary>
        public void Init(DateRangeUI ui)
        {
            ParentPanel = ui;
        }
        private DateTime _DisplayDate;
        public DateTime DisplayDate
        {
            get
            {
                return _DisplayDate;
            }
            set
            {
                // Any day of a month yields the same grid, because SetDates works from the month's
                // first day.
                _DisplayDate = value;
                SetDates(_DisplayDate);
                if (DisplayDateChanged != null)
                {
                    DisplayDateChanged(this, _DisplayDate);
                }
            }
        }
        private DateTime _DateStart;
        public DateTime DateStart
        {
            get
            {
                return _DateStart;
            }
            private set
            {
                _DateStart = value;
            }
        }
        private DateTime _DateEnd;
        public DateTime DateEnd
        {
            get
            {
                return _DateEnd;
            }
            private set
            {
                _DateEnd = value;
            }
        }
        private void SetDates(DateTime dt)
        {
            isSetfromCode = true;
            // DateStart and DateEnd are midnight of the first and last day, so the time of day in
            // dt has no effect.
            DateStart = new DateTime(dt.Year, dt.Month, 1);
            int k;
            DateTime first;
            DateTime last = new DateTime(dt.Year, dt.Month, 1);
            last = last.AddMonths(1);
            // One month past the 1st, minus a day, gives the last day of the month whatever its
            // length.
            DateEnd = last.AddDays(-1);

            first = DateStart;
            k = 0;
            // The offset counts from Monday so that column 0 matches the "Mon" header built in
            // BuildGrid(). Monday gives 0 and Sunday gives 6.
            k = ConvertInt(first.DayOfWeek);
            first = DateStart; 
            // Example: if the 1st is a Wednesday, k is 2, so first is the Monday two days before
            // and the 1st lands in column 2 of row 0.
            first = first.AddDays(-k);
            for (int i = 0; i < chks.Length; i++)
            {
                for (int j = 0; j < chks[i].Length; j++)
                {
                    // Cell index i*7+j counts days from first; 42 cells always reach the month's
                    // end, since a 31-day month starting on a Sunday ends at index 36.
                    DateTime date = first.AddDays(i * chks[i].Length + j);
                    chks[i][j].Content = date.Day;
                    chks[i][j].Tag = date;
                    // The invariant culture keeps the tooltip in plain yyyyMMdd digits whatever
                    // the UI culture.
                    chks[i][j].ToolTip = date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                    // Days are midnight values, so today stays enabled; later days stay disabled
                    // and cannot be clicked unless EnableFutureDates is set.
                    chks[i][j].IsEnabled = EnableFutureDates || (date <= DateTime.Now);
                    Freshview(i, j, date);
                }
            }
            isSetfromCode = false;
        }
        /// <summary>
        /// Turns DayOfWeek, where Sunday comes first, into a Monday-based column index from 0 to 6.
        /// </summary>
        int ConvertInt(DayOfWeek day)
        {
            int k = 0;
            switch (day)
            {
                case DayOfWeek.Monday:
                    k = 0;
                    break;
                case DayOfWeek.Tuesday:
                    k = 1;
                    break;
                case DayOfWeek.Wednesday:
                    k = 2;
                    break;
                case DayOfWeek.Thursday:
                    k = 3;
                    break;
                case DayOfWeek.Friday:
                    k = 4;
                    break;
                case DayOfWeek.Saturday:
                    k = 5;
                    break;
                case DayOfWeek.Sunday:
                    k = 6;
                    break;

            }
            return k;
        }
        void BuildGrid()
        {
            string[] array = new string[] {
                "Mon",
                "Tue",
                "Wed",
                "Thu",
                "Fri",
                "Sat",
                "Sun"
            };
            for (int i = 0; i < array.Length; i++)
            {
                var tb = new TextBlock();
                tb.Text = array[i];
                // The style is looked up in this control's resources; if the key is missing, the
                // as cast leaves the header unstyled.
                tb.Style = this.Resources["c-todaytest"] as Style;
                Grid.SetRow(tb, 0);
                Grid.SetColumn(tb, i);
                grid.Children.Add(tb);
            }
            // Six weeks are enough for any month once it starts on its own weekday column.
            int row = 6;
            int col = 7;
            chks = new CheckBox[row][];
            for (int i = 0; i < row; i++)
            {
                CheckBox[] arr = new CheckBox[col];
                chks[i] = arr;
                for (int j = 0; j < col; j++)
                {
                    var chk = new CheckBox();
                    // Both events share one handler, so clicking a checked day to clear it raises
                    // DateChanged too.
                    chk.Checked += Checked;
                    chk.Unchecked += Checked;

                    // Row and column digits are only a placeholder until SetDates puts in the day
                    // number.
                    chk.Content = string.Concat(i, j);
                    // The +1 skips the header row.
                    Grid.SetRow(chk, i + 1);
                    Grid.SetColumn(chk, j);
                    grid.Children.Add(chk);
                    arr[j] = chk;
                    chk.MouseEnter += Chk_MouseEnter;
                }
            }
        }


        private void Chk_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            CheckBox ck = sender as CheckBox;
            DateTime day = (DateTime)ck.Tag;
            Console.WriteLine("mouse over {0}", day.ToLongDateString());
            // Fails with a null reference if Init has not set ParentPanel.
            ParentPanel.MouseOverDate = day;
        }
    }
}
