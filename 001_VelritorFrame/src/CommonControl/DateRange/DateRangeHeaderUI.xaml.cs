/*
 * Drives month navigation for a pair of DatePanel controls. The previous and next buttons move the
 * first bound panel by one or twelve months, while the second panel only acts as a limit. A move
 * toward the second panel's month stops at the adjacent month, and the header shows the first
 * panel's year and abbreviated month. The DisplayDateChanged event of either panel rechecks which
 * button pairs are visible. BindDatePanel must run before any click, since every handler reads
 * both panels.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl.DateRange
{
    /// <summary>
    /// Interaction logic for DateRangeHeaderUI.xaml
    /// </summary>
    public partial class DateRangeHeaderUI : UserControl
    {

        Calendar _cal;
        /// <summary>
        /// _start is the panel the buttons move; _end is only compared against.
        /// </summary>
        DatePanel _start, _end;

        public DateRangeHeaderUI()
        {
            InitializeComponent();
            // The year buttons reuse OnClickMonthBtn with plus or minus 12, so they get the same
            // clamping.
            btPrevMonth.Click += OnClickPrevMonth;
            btPrevYear.Click += OnClickPrevYear;
            btNextMonth.Click += OnClickNextMonth;
            btNextYear.Click += OnClickNextYear;
        }
        void OnClickNextYear(object sender, RoutedEventArgs e)
        {
            OnClickMonthBtn(12);
        }

        void OnClickNextMonth(object sender, RoutedEventArgs e)
        {
            OnClickMonthBtn(1);
        }

        /// <summary>
        /// 设置日期月份
        /// </summary>
        /// <param name="i"></param>
        void OnClickMonthBtn(int i)
        {

            //禁用结束月份的前一个月;
            if (FirstDay(_start.DisplayDate) < FirstDay(_end.DisplayDate))
            {
                // Example: start is two months before end and next year is pressed; twelve months
                // on passes end, so start lands one month before end.
                if (FirstDay(_start.DisplayDate.AddMonths(i)) >= FirstDay(_end.DisplayDate))
                {
                    // Clamps to the month just before the other panel and keeps the day number,
                    // limited to that month's length.
                    _start.DisplayDate = _start.DisplayDate.AddMonths((_end.DisplayDate.Year - _start.DisplayDate.Year) * 12 + _end.DisplayDate.Month - _start.DisplayDate.Month - 1);
                }
                else
                {
                    _start.DisplayDate = _start.DisplayDate.AddMonths(i);
                }
            }
            else
            {
                // Also reached when both panels show the same month: a forward step then just
                // moves, while a backward step clamps to the month after end.
                if (FirstDay(_start.DisplayDate.AddMonths(i)) <= FirstDay(_end.DisplayDate))
                {
                    // Clamps to the month after the other panel, keeping the same day offset,
                    // limited to that month's length.
                    _start.DisplayDate = _start.DisplayDate.AddMonths((_end.DisplayDate.Year - _start.DisplayDate.Year) * 12 + _end.DisplayDate.Month - _start.DisplayDate.Month + 1);
                }
                else
                {
                    _start.DisplayDate = _start.DisplayDate.AddMonths(i);
                }

            }

            RefreshHeaderDate();

        }

        DateTime FirstDay(DateTime val)
        {
            // Sets the day to the 1st, so comparisons look only at year and month.
            return new DateTime(val.Year, val.Month, 1);
        }
        void RefreshHeaderDate()
        {
            tbYear.Text = _start.DisplayDate.Year + "年";
            // MMM gives the abbreviated month name in the current culture.
            tbMonth.Text = _start.DisplayDate.ToString("MMM");
        }

        void OnClickPrevYear(object sender, RoutedEventArgs e)
        {
            OnClickMonthBtn(-12);
        }
        void OnClickPrevMonth(object sender, RoutedEventArgs e)
        {
            OnClickMonthBtn(-1);
        }
        /// <summary>
        /// 与Calendar关联绑定
        /// </summary>
        /// <param name="cal"></param>
        public void BindCalendar(Calendar cal)
        {
            this._cal = cal;
        }



        /// <summary>
        /// 与DateRangeCalendar的headerPanel 关联绑定
        /// </summary>
        /// <param name="dp"></param>
        public void BindDatePanel(DatePanel dp, DatePanel refDp)
        {
            this._start = dp;
            this._end = refDp;
            // The caption is filled at once from dp's current DisplayDate.
            RefreshHeaderDate();
            // Both panels are subscribed, so moving either one updates button visibility.
            _start.DisplayDateChanged += _start_DisplayDateChanged;
            _end.DisplayDateChanged += _start_DisplayDateChanged;
        }

        void _start_DisplayDateChanged(object sender, DateTime e)
        {
            this.RefreshHeaderDate();
            // Months are counted as year*12+month, so December of one year and January of the next
            // differ by 1. DateStart is already updated, because DatePanel sets it before raising
            // the event.
            int startValue = (_start.DateStart.Year * 12 + _start.DateStart.Month);
            int endValue = (_end.DateStart.Year * 12 + _end.DateStart.Month);

            bool prev = true, next = true;
            // The panels are one month apart; moving the later one back or the earlier one forward
            // is hidden. Panels on the same month hide neither pair.
            if (startValue > endValue && startValue - endValue <= 1)
            {
                prev = false;
            }
            if (startValue < endValue && endValue - startValue <= 1)
            {
                next = false;
            }
            SetPrevNextVisible(prev, next);
        }
        /// <summary>
        /// 设置上个月下个月按钮可见性
        /// </summary>
        /// <param name="prevVisible"></param>
        /// <param name="nextVisible"></param>
        public void SetPrevNextVisible(bool prevVisible, bool nextVisible)
        {
            // Hidden, unlike Collapsed, keeps the buttons' layout space reserved.
            Visibility prevState = prevVisible ? Visibility.Visible : Visibility.Hidden;
            btPrevMonth.Visibility = prevState;
            btPrevYear.Visibility = prevState;
            
            Visibility nextState = nextVisible ? Visibility.Visible : Visibility.Hidden;
            btNextMonth.Visibility = nextState;
            btNextYear.Visibility = nextState;

        }
        /// <summary>
        /// 设置上个月按钮可见性
        /// </summary>
        /// <param name="b"></param>
        public void PrevsVisible(bool b)
        {
            // Sets both backward buttons together, like the previous half of SetPrevNextVisible.
            if (b)
            {
                btPrevMonth.Visibility = Visibility.Visible;
                btPrevYear.Visibility = Visibility.Visible;
            }
            else
            {
                btPrevMonth.Visibility = Visibility.Hidden;
                btPrevYear.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// 设置下个月按钮可见性
        /// </summary>
        /// <param name="b"></param>
        public void NextsVisible(bool b)
        {
            // Sets both forward buttons together, like the next half of SetPrevNextVisible.
            if (b)
            {
                btNextMonth.Visibility = Visibility.Visible;
                btNextYear.Visibility = Visibility.Visible;
            }
            else
            {
                btNextMonth.Visibility = Visibility.Hidden;
                btNextYear.Visibility = Visibility.Hidden;
            }
        }
    }
}
