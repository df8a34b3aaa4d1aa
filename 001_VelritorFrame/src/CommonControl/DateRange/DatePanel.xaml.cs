/*
 * Shows one month as a grid of check boxes with seven columns and six rows, under weekday
 * captions, with each row starting on Monday. A chosen start day and end day are checked, and the
 * days between them are highlighted. Setting DisplayDate calls SetDates, which stores each cell's
 * date in its Tag, restyles the cell and then raises DisplayDateChanged. RefreshSelection later
 * restyles the same cells from those tags after SeletedStart or SeletedEnd change. While code sets
 * IsChecked, isProgramChanged is true, so cb_Checked only raises DateChanged for user clicks.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Allemex.Core.Skin;

namespace Velritor.Frame.CommonControl.DateRange
{
    /// <summary>
    /// Interaction logic for DatePanel.xaml
    /// </summary>
    public partial class DatePanel : UserControl
    {

        /// <summary>
        /// Day cells indexed [row][column]; array row 0 sits in grid row 1 because grid row 0 holds
        /// the weekday captions.
        /// </summary>
        CheckBox[][] _ckboxes;

        /// <summary>
        /// Read only inside SetDates, so a change shows up only after the next DisplayDate
        /// assignment.
        /// </summary>
        bool _enableFutureDates = false;
        public bool EnableFutureDates
        {
            get { return _enableFutureDates; }
            set { _enableFutureDates = value; }
        }
        /// <summary>
        /// Both start at tick 0 through ResetSelection and may be in either order, because
        /// SetCheckState swaps them when the start is later.
        /// </summary>
        public DateTime SeletedStart { get; set; }
        public DateTime SeletedEnd { get; set; }

        public DateRangeUI ParentPanel { get; set; }
        public event EventHandler<DateTime> DateChanged;
        public event EventHandler<DateTime> DisplayDateChanged;
        /// <summary>
        /// True while code rewrites IsChecked, so the Checked and Unchecked handler ignores those
        /// changes instead of raising DateChanged.
        /// </summary>
        bool isProgramChanged = false;
        /// <summary>
        /// Defaults to today, but cells get no dates until DisplayDate is assigned, because the
        /// constructor never calls SetDates.
        /// </summary>
        DateTime _dateTime = DateTime.Now.Date; 

        public DatePanel()
        {
            InitializeComponent();
            ResetSelection();
            // Header captions start with Monday, matching SetDates, which places Monday in column
            // 0.
            string[] caps = {"一", "二", "三", "四", "五", "六", "日"};
            for (int i = 0; i < caps.Length; i++)
            {
                TextBlock tb = new TextBlock();
                tb.Text = caps[i];
                tb.Style = this.Resources["cap"] as Style;
                Grid.SetRow(tb, 0);
                Grid.SetColumn(tb, i);
                grid.Children.Add(tb);
            }

            int rows = 6;
            int columns = 7;
            // 42 cells fit any month: it starts at most 6 cells into the first row and has at most
            // 31 days, so 37 cells at most are needed.
            _ckboxes = new CheckBox[rows][];
            for (int i = 0; i < rows; i++)
            {
                CheckBox[] tmp = new CheckBox[columns];
                _ckboxes[i] = tmp;
                for (int j = 0; j < columns; j++)
                {
                    CheckBox cb = new CheckBox();
                    // Checked and Unchecked share one handler, so clicking an already checked day
                    // reports that day too.
                    cb.Checked += cb_Checked;
                    cb.Unchecked += cb_Checked;
                    cb.Content = i + "" + j;
                    Grid.SetRow(cb, i + 1);
                    Grid.SetColumn(cb, j);
                    grid.Children.Add(cb);
                    tmp[j] = cb;
                    cb.MouseEnter += cb_MouseEnter;
                }
            }
        }

        void cb_MouseEnter(object sender, MouseEventArgs e)
        {
            // Tag holds a date only after SetDates has run, and ParentPanel must already be set
            // through Init.
            DateTime day = (DateTime)(sender as CheckBox).Tag;
            Console.WriteLine("MouseOverDate:"+day.ToLongDateString());
            ParentPanel.MouseOverDate = day;
        }

        /// <summary>
        ///  清除选择
        /// </summary>
        public void ResetSelection()
        {
            // Tick 0 equals no cell's date, so after a refresh no cell is checked and the
            // between-span test fails for every day.
            SeletedStart = new DateTime(0);
            SeletedEnd = new DateTime(0);
        }

        /// <summary>
        /// 刷新日历样式
        /// </summary>
        /// <param name="hasEnd">是否结束选择</param>
        public void RefreshSelection(bool hasEnd)
        {
            // Each cell is restyled from the date stored in its Tag, so DisplayDate must have been
            // assigned at least once before this runs.
            isProgramChanged = true;
            for (int irow = 0; irow < _ckboxes.Length; irow++)
            {
                for (int icol = 0; icol < _ckboxes[irow].Length; icol++)
                {

                    DateTime day = (DateTime)_ckboxes[irow][icol].Tag;
                    SetCheckState(irow, icol, day);
                }
            }
            isProgramChanged = false;
        }

        /// <summary>
        /// 刷新选中状态
        /// </summary>
        /// <param name="irow">日期格的行</param>
        /// <param name="icol">日期格的列</param>
        /// <param name="day">日期</param>
        private void SetCheckState(int irow, int icol, DateTime day)
        {
            // Cells from the neighbouring months in the first and last rows are drawn grey,
            // unchecked and unhighlighted, and nothing further applies to them.
            if (day < DateStart || day > DateEnd)
            {
                _ckboxes[irow][icol].IsChecked = false;
                _ckboxes[irow][icol].Background =  Brushes.Transparent;
                _ckboxes[irow][icol].BorderBrush =  Brushes.Transparent;
                _ckboxes[irow][icol].Padding = new Thickness(0);
                _ckboxes[irow][icol].Margin = new Thickness(3,0,3,0);
                ThemeManager.Instance.SetDynamicResourceKey(_ckboxes[irow][icol], ForegroundProperty, "GrayBrushKey");
                return;
            }
            else
            {
                ThemeManager.Instance.SetDynamicResourceKey(_ckboxes[irow][icol], ForegroundProperty, "NormalTextForegroundKey");
            }

            //设置日期文本风格
            _ckboxes[irow][icol].IsChecked = day == SeletedStart || day == SeletedEnd;

            // Uses an ordered copy, so a range picked backwards highlights the same days: start on
            // the 20th and end on the 5th highlights the 6th to the 19th, while the 5th and 20th
            // are checked instead.
            var start = SeletedStart;
            var end = SeletedEnd;
            if (start > end)
            {
                start = SeletedEnd;
                end = SeletedStart;
            }
            if (day > start && day < end)
            {
                ThemeManager.Instance.SetDynamicResourceKey(_ckboxes[irow][icol], BackgroundProperty, "NormalControlHilightBrushKey");
                ThemeManager.Instance.SetDynamicResourceKey(_ckboxes[irow][icol], BorderBrushProperty, "NormalControlHilightBrushKey");
                // Highlighted cells trade their 3-unit side margin for padding, so the background
                // reaches the column edges.
                _ckboxes[irow][icol].Padding = new Thickness(3, 0, 3, 0);
                _ckboxes[irow][icol].Margin = new Thickness(0);
            }
            else
            {
                _ckboxes[irow][icol].Background = Brushes.Transparent;
                _ckboxes[irow][icol].BorderBrush =  Brushes.Transparent;
                _ckboxes[irow][icol].Padding = new Thickness(0);
                _ckboxes[irow][icol].Margin = new Thickness(3, 0, 3, 0);
            }
            // Runs after the highlight branch, so today's border brush overrides a highlight brush
            // set above.
            if (day == DateTime.Now.Date)
            {
                _ckboxes[irow][icol].BorderThickness = new Thickness(1);
                ThemeManager.Instance.SetDynamicResourceKey(_ckboxes[irow][icol], BorderBrushProperty, "NormalBorderBrushKey");
            }

        }

        private void cb_Checked(object sender, RoutedEventArgs e)
        {
            // Skips IsChecked changes made by SetDates, RefreshSelection or the revert below.
            if (isProgramChanged) return;
            var cb = sender as CheckBox;
            DateTime day = (DateTime)cb.Tag;
            // A click on a day outside the displayed month is unchecked again under the guard.
            if (day < DateStart || day > DateEnd)
            {
                isProgramChanged = true;
                cb.IsChecked = false;
                isProgramChanged = false;
            }
            if (DateChanged != null) DateChanged(cb, day);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="ui"></param>
        public void Init(DateRangeUI ui)
        {
            this.ParentPanel = ui;
        }

        public DateTime DisplayDate
        {
            get { return _dateTime; }
            set
            {
                // SetDates runs before the event, so listeners reading DateStart or DateEnd see
                // the new month.
                _dateTime = value;
                SetDates(_dateTime);
                if (DisplayDateChanged != null) DisplayDateChanged(this, _dateTime);
            }
        }



        public DateTime DateStart { get; private set; }
        public DateTime DateEnd { get; private set; }

        /// <summary>
        /// 按显示月份设置日期格
        /// </summary>
        private void SetDates(DateTime dt)
        {
            isProgramChanged = true;
            DateStart = new DateTime(dt.Year, dt.Month, 1);
            // First day of the next month minus one day gives the last day of this month, e.g. the
            // 30th for a 30-day month.
            DateEnd = new DateTime(dt.Year, dt.Month, 1).AddMonths(1).AddDays(-1);

            // The grid begins on the Monday on or before the 1st: if the 1st is a Wednesday, x is
            // 2 and cell [0][0] is the Monday two days earlier.
            int x = GetDayOfWeekOrder(DateStart.DayOfWeek);
            DateTime start = DateStart.AddDays(-x);
            for (int irow = 0; irow < _ckboxes.Length; irow++)
            {
                for (int icol = 0; icol < _ckboxes[irow].Length; icol++)
                {
                    // Row times 7 plus column counts days from that Monday, so cell [1][0] is 7
                    // days after it.
                    DateTime day = start.AddDays((irow * _ckboxes[irow].Length) + icol);
                    _ckboxes[irow][icol].Content = day.Day;
                    _ckboxes[irow][icol].Tag = day;
                    _ckboxes[irow][icol].ToolTip = day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    // Compares with the current time, so today stays enabled because its date is
                    // at midnight.
                    _ckboxes[irow][icol].IsEnabled = this.EnableFutureDates || day <= DateTime.Now;
                    SetCheckState(irow, icol, day);

                }
            }
            isProgramChanged = false;
        }

        /// <summary>
        /// 返回星期在一周中的序号(0:周一,1:周二...6:周日)
        /// </summary>
        /// <param name="dayOfWeek">星期</param>
        /// <returns></returns>
        private int GetDayOfWeekOrder(DayOfWeek dayOfWeek)
        {
            // Gives the Monday-first column index, e.g. Sunday gives 6, whereas DayOfWeek itself
            // numbers Sunday as 0.
            int i = 0;
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday: i = 0; break;
                case DayOfWeek.Tuesday: i = 1; break;
                case DayOfWeek.Wednesday: i = 2; break;
                case DayOfWeek.Thursday: i = 3; break;
                case DayOfWeek.Friday: i = 4; break;
                case DayOfWeek.Saturday: i = 5; break;
                case DayOfWeek.Sunday: i = 6; break;
            }
            return i;
        }
    }
}
