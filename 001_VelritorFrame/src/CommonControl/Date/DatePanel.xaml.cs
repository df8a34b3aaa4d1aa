/*
 * Renders one month as a Monday-first 6×7 grid of CheckBoxes under weekday headers, lets the user
 * pick a day, and reports picks through DateChanged. Setting DisplayDate runs SetDateTime, which
 * computes the month bounds, stores each cell's date in its Tag and styles the cell through
 * SetBorderStyle. RefreshSelection restyles the same cells after Date or HasValue change. A press
 * checks a cell, DatePanel_Checked raises DateChanged, and mouse-up passes the cell's date to
 * ParentPanel. All these paths share the _isInChecked flag so that programmatic IsChecked changes
 * do not raise DateChanged, and DisplayDate must be set before any refresh or click because those
 * cast Tag to DateTime.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Allemex.Core.Skin;
using System.Windows.Markup;

namespace Velritor.Frame.CommonControl.Date
{
    /// <summary>
    /// DatePanel.xaml 的交互逻辑
    /// </summary>
    public partial class DatePanel : UserControl
    {


        /// <summary>
        /// Cells are indexed [row][column], six week rows by seven weekday columns, and are filled
        /// in the constructor.
        /// </summary>
        CheckBox[][] checkboxs;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private DateTime _displayDate = DateTime.Now;
        public bool EnableFutureDates { get; set; }
        public DateTime Date { get; set; }
        public DateTime? StartDate
        {
            get
            {
                // A null start is replaced by DateTime.MinValue and stored, so this getter never
                // returns null and no lower bound disables any cell.
                if (_startDate == null)
                {
                    _startDate = DateTime.MinValue;
                }
                return _startDate;
            }
            set
            {
                _startDate = value;
            }
        }
        public DateTime? EndDate
        {
            get
            {
                // Both null and DateTime.MinValue count as no end and are replaced by
                // DateTime.MaxValue, so this getter never returns null.
                if (_endDate == null || _endDate == DateTime.MinValue)
                {
                    _endDate = DateTime.MaxValue;
                }
                return _endDate;
            }
            set
            {
                _endDate = value;
            }
        }
        public bool HasValue { get; set; }

        /// <summary>
        /// DateUI.Init sets this, and Item_MouseLeftButtonUp dereferences it, so clicks need Init
        /// to have run.
        /// </summary>
        public DateUI ParentPanel { get; set; }

        public event EventHandler<DateTime> DateChanged;
        public event EventHandler<DateTime> DisplayDateChanged;
        public DatePanel()
        {
            InitializeComponent();

            // Date becomes zero ticks, which is DateTime.MinValue, and serves as the unselected
            // value until a day is picked.
            ResetSelection();

            //初始化标题栏
            string[] headers = new[] { "一", "二", "三", "四", "五", "六", "日" };
            for (int i = 0; i < headers.Length; i++)
            {
                TextBlock item = new TextBlock();
                item.Text = headers[i];
                item.Style = Resources["datetextblock"] as Style;
                Grid.SetRow(item, 0);
                Grid.SetColumn(item, i);
                grid.Children.Add(item);
            }

            // Six rows fit any month: at most 6 leading days plus 31 days is 37 cells, which is
            // under 42.
            int rows = 6, cols = 7;
            checkboxs = new CheckBox[rows][];
            for (int i = 0; i < rows; i++)
            {
                var items = new CheckBox[cols];
                checkboxs[i] = items;
                for (int j = 0; j < cols; j++)
                {
                    CheckBox item = new CheckBox();
                    // Checked and Unchecked share one handler, so DateChanged fires on either
                    // state change unless _isInChecked is set.
                    item.Checked += DatePanel_Checked;
                    item.Unchecked += DatePanel_Checked;
                    // The initial content joins the row and column digits, so row 2, column 3
                    // shows "23"; SetDateTime replaces it with the day number.
                    item.Content = "" + i + j;
                    // Row 0 holds the weekday headers, so the cells start at grid row 1.
                    Grid.SetRow(item, i + 1);
                    Grid.SetColumn(item, j);

             

                    grid.Children.Add(item);
                    items[j] = item;
                    item.PreviewMouseLeftButtonDown += Item_PreviewMouseLeftButtonDown;
                    item.MouseLeftButtonUp += Item_MouseLeftButtonUp;
                }
            }
        }


        private void Item_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            // Tag holds the date that SetDateTime stored; the parent's MouseOverDate setter
            // assigns it to the panel's Date and repaints the grid.
            DateTime mouseover = (DateTime)(sender as CheckBox).Tag;
            Console.WriteLine("调用鼠标{0}发生变化", mouseover.ToLongDateString());
            this.ParentPanel.MouseOverDate = mouseover;
        }

        private void Item_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var chk = sender as CheckBox;
            if (chk != null)
            {
                // Forcing the pressed cell to checked lets the Checked handler report that day.
                chk.IsChecked = true;
            }
        }
        public void ResetSelection()
        {
            Date = new DateTime(0);
        }
        /// <summary>
        /// Reapplies SetBorderStyle to all 42 cells using the dates already in their Tags, so
        /// SetDateTime must have run first; the month shown does not change.
        /// </summary>
        public void RefreshSelection(bool hasEnd)
        {
            // Suppresses DatePanel_Checked while SetBorderStyle changes IsChecked.
            _isInChecked = true;
            for (int i = 0; i < checkboxs.Length; i++)
            {
                for (int j = 0; j < checkboxs[i].Length; j++)
                {
                    DateTime dt = (DateTime)checkboxs[i][j].Tag;

                    SetBorderStyle(i, j, dt);
                    SetTemp(i, j, dt);
                }
            }
            _isInChecked = false;
        }

        private void SetTemp(int i, int j, DateTime dt)
        {
            
        }

        /// <summary>
        /// Days outside DateStart..DateEnd (adjacent-month days) are unchecked and drawn
        /// transparent with TextDark text. In-month days get TextBlack, a one-pixel border if they
        /// are today, and are checked only when they equal Date and HasValue is true. Disabling by
        /// the StartDate/EndDate range follows; this method never sets IsEnabled back to true,
        /// which happens only in SetDateTime.
        /// </summary>
        private void SetBorderStyle(int i, int j, DateTime dt)
        {
            if (dt < this.DateStart || dt > this.DateEnd)
            {
                checkboxs[i][j].IsChecked = false;
                checkboxs[i][j].Background = Brushes.Transparent;
                checkboxs[i][j].BorderBrush = Brushes.Transparent;
                checkboxs[i][j].Padding = new Thickness(0);
                checkboxs[i][j].Margin = new Thickness(3, 0, 3, 0);
                ThemeManager.Instance.SetDynamicResourceKey(checkboxs[i][j], CheckBox.ForegroundProperty, "TextDark");
            }
            else
            {
                // Tag dates are midnight values built from the first of the month with AddDays, so
                // today is matched against Now.Date.
                if (dt == DateTime.Now.Date)
                {
                    checkboxs[i][j].BorderThickness = new Thickness(1);
                    ThemeManager.Instance.SetDynamicResourceKey(checkboxs[i][j], CheckBox.BorderBrushProperty, "WindowBackground");
                }
                else
                {
                    checkboxs[i][j].BorderThickness = new Thickness(0);

                }

                ThemeManager.Instance.SetDynamicResourceKey(checkboxs[i][j], CheckBox.ForegroundProperty, "TextBlack");
                // The comparison is exact, including time of day, so a Date carrying a time-of-day
                // part matches no cell.
                if (dt == Date)
                {
                    if (HasValue)
                    {
                        checkboxs[i][j].IsChecked = true;
                    }
                    else
                    {
                        checkboxs[i][j].IsChecked = false;
                    }
                }
                else
                {
                    checkboxs[i][j].IsChecked = false;
                }
            }
            // Both getters substitute MinValue or MaxValue for null, so this first branch is the
            // one that runs. For example, with StartDate on the 10th, days 1 to 9 of that month
            // are disabled.
            if (StartDate != null && EndDate != null)
            {
                if (StartDate > dt || dt > EndDate)
                {
                    checkboxs[i][j].IsEnabled = false;
                }
            }
            else if (StartDate != null)
            {
                if (StartDate > dt)
                {
                    checkboxs[i][j].IsEnabled = false;
                }
            }
            else if (EndDate != null)
            {
                if (dt > EndDate)
                {
                    checkboxs[i][j].IsEnabled = false;
                }
            }
        }



        /// <summary>
        /// Reentrancy guard set around programmatic IsChecked changes; while it is true,
        /// DatePanel_Checked returns without raising DateChanged.
        /// </summary>
        private bool _isInChecked = false;
        private void DatePanel_Checked(object sender, RoutedEventArgs e)
        {
            if (_isInChecked)
            {
                return;
            }
            var checkBox = sender as CheckBox;
            var day = (DateTime)checkBox.Tag;

            // An adjacent-month day is unchecked again under the guard, so the resulting Unchecked
            // does not recurse, yet DateChanged below still reports that day.
            if (day < DateStart || day > DateEnd)
            {
                _isInChecked = true;
                checkBox.IsChecked = false;
                _isInChecked = false;
            }

            this.DateChanged?.Invoke(checkBox, day);
        }

        public DateTime DisplayDate
        {
            get
            {
                return _displayDate;
            }
            set
            {
                // Assigning rebuilds the whole grid for the month of the value and then notifies
                // listeners, so they see the new DateStart and DateEnd.
                _displayDate = value;
                SetDateTime(_displayDate);
                DisplayDateChanged?.Invoke(this, _displayDate);
            }
        }
        public DateTime DateStart { get; private set; }

        public DateTime DateEnd { get; private set; }

        private void SetDateTime(DateTime dateTime)
        {
            _isInChecked = true;
            // DateStart is the first of the month and DateEnd is the day before the next month's
            // first, such as the 28th or 29th for February.
            DateStart = new DateTime(dateTime.Year, dateTime.Month, 1);
            DateEnd = new DateTime(dateTime.Year, dateTime.Month, 1).
                AddMonths(1).AddDays(-1);
            Console.WriteLine("{0}~~~~{1}", DateStart.ToLongDateString(), DateEnd.ToLongDateString());
            // Columns run Monday to Sunday, so the offset counts back to the Monday on or before
            // the 1st; if the 1st is a Wednesday, offset 2 puts it at cell [0][2].
            int dayInWeek = MapWeekInt(DateStart.DayOfWeek);
            var firstDayInCanleder = DateStart.AddDays(-dayInWeek);
            for (int i = 0; i < checkboxs.Length; i++)
            {
                for (int j = 0; j < checkboxs[i].Length; j++)
                {
                    // The grid fills row by row: cell [i][j] is the first grid day plus 7i+j days,
                    // so [1][0] is seven days after [0][0].
                    DateTime dt = firstDayInCanleder.AddDays(i * checkboxs[i].Length + j);
                    checkboxs[i][j].Content = dt.Day;
                    checkboxs[i][j].Tag = dt;
                    checkboxs[i][j].ToolTip = dt.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                    // Future days are disabled unless EnableFutureDates is set, and today stays
                    // enabled because its midnight value is not after Now. SetBorderStyle may
                    // disable more cells but never re-enables them.
                    checkboxs[i][j].IsEnabled = EnableFutureDates || dt <= DateTime.Now;

                    SetBorderStyle(i, j, dt);
                }
            }
            _isInChecked = false;
        }
        /// <summary>
        /// Returns the Monday-first column index, Monday 0 through Sunday 6, which matches the
        /// header order; all seven days are handled.
        /// </summary>
        private int MapWeekInt(DayOfWeek dayOfWeek)
        {
            int k = 0;
            switch (dayOfWeek)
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
    }
}
