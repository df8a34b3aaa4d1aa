/*
 * Shows the year and month of a bound date panel and steps that panel by one month or twelve
 * months from four buttons, keeping it on its own side of a second, reference panel. BindDatePanel
 * must run before any click, because Show and ChangeDate read both panel fields. After binding, a
 * display change on either panel refreshes the labels and hides the buttons pointing toward the
 * reference panel once their start months are adjacent. The two panels never pass each other
 * through these buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl.DateRangePlus
{
    /// <summary>
    /// DateRangeHeaderUI.xaml 的交互逻辑
    /// </summary>
    public partial class DateRangeHeaderUI : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DateRangeHeaderUI()
        {
            InitializeComponent();

            // Each button only picks a signed month count for ChangeDate: ±1 for a month, ±12 for
            // a year.
            btPrevMonth.Click += new RoutedEventHandler(btPrevMonth_Click);
            btPrevYear.Click += new RoutedEventHandler(btPrevYear_Click);
            btNextMonth.Click += new RoutedEventHandler(btNextMonth_Click);
            btNextYear.Click += new RoutedEventHandler(btNextYear_Click);
        }

        Calendar _Calendar;
        /// <summary>
        /// 绑定Calendar组件
        /// </summary>
        /// <param name="cal"></param>
        public void BindCalendar(Calendar cal)
        {
            _Calendar = cal;
        }

        /// <summary>
        /// The panel these buttons move; Show reads its DisplayDate.
        /// </summary>
        DatePanel _dp;
        /// <summary>
        /// The panel that bounds the movement of _dp; it is read here and never changed.
        /// </summary>
        DatePanel _refDp;

        /// <summary>
        /// 绑定DatePanel组件
        /// </summary>
        /// <param name="dp">需要操作的DatePanel</param>
        /// <param name="refDp">参照时间的DatePanel</param>
        public void BindDatePanel(DatePanel dp, DatePanel refDp)
        {
            _dp = dp;
            _refDp = refDp;

            // Fills the labels right away, before either panel raises DisplayDateChanged.
            this.Show();

            // Both panels share one handler, so a change on either one rechecks the button
            // visibility.
            _dp.DisplayDateChanged += new EventHandler<DateTime>(DatePanel_DisplayDateChanged);
            _refDp.DisplayDateChanged += new EventHandler<DateTime>(DatePanel_DisplayDateChanged);
        }

        /// <summary>
        /// 两个DatePanle的时间范围发生改变
        /// </summary>
        void DatePanel_DisplayDateChanged(object sender, DateTime e)
        {

            this.Show();

            // Turns a start date into a single month count so that months across a year boundary
            // compare as integers: 2024-04 gives 2024*12+4 = 24292.
            int offset1 = (_dp.DateStart.Year * 12 + _dp.DateStart.Month);
            int offset2 = (_refDp.DateStart.Year * 12 + _refDp.DateStart.Month);

            bool prevVisible = true;
            bool nextVisible = true;

            // With _dp after the reference, for example 24292 against 24291, the difference is 1,
            // so the previous buttons hide. Equal counts leave both sides visible.
            if (offset1 > offset2)
            {
                if (offset1 - offset2 <= 1)
                    prevVisible = false;
            }

            if (offset1 < offset2)
            {
                if (offset2 - offset1 <= 1)
                    nextVisible = false;
            }

            SetPrevNextVisible(prevVisible, nextVisible);
        }

        /// <summary>
        /// 切换上一页和下一页的可视状态
        /// </summary>
        /// <param name="prevVisible"></param>
        /// <param name="nextVisible"></param>
        public void SetPrevNextVisible(bool prevVisible, bool nextVisible)
        {
            // Hidden rather than Collapsed, so the buttons keep their layout space and the header
            // does not shift when they disappear.
            btPrevMonth.Visibility = (prevVisible == true ? Visibility.Visible : Visibility.Hidden);
            btPrevYear.Visibility = (prevVisible == true ? Visibility.Visible : Visibility.Hidden);

            btNextMonth.Visibility = (nextVisible == true ? Visibility.Visible : Visibility.Hidden);
            btNextYear.Visibility = (nextVisible == true ? Visibility.Visible : Visibility.Hidden);
        }

        /// <summary>
        /// 隐藏上一页
        /// </summary>
        /// <param name="b"></param>
        public void PrevsVisible(bool b)
        {
            if (b == true)
            {
                btPrevMonth.Visibility = System.Windows.Visibility.Visible;
                btPrevYear.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                btPrevMonth.Visibility = System.Windows.Visibility.Hidden;
                btPrevYear.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// 隐藏下一页
        /// </summary>
        /// <param name="b"></param>
        public void NextsVisible(bool b)
        {
            if (b == true)
            {
                btNextMonth.Visibility = System.Windows.Visibility.Visible;
                btNextYear.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                btNextMonth.Visibility = System.Windows.Visibility.Hidden;
                btNextYear.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// 鼠标左键，上一年按钮单击事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btPrevYear_Click(object sender, RoutedEventArgs e)
        {
            ChangeDate(-12);
        }

        /// <summary>
        /// 鼠标左键，上一月按钮单击事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btPrevMonth_Click(object sender, RoutedEventArgs e)
        {
            ChangeDate(-1);
        }

        /// <summary>
        /// 取当月第一天
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        DateTime DG(DateTime i)
        {
            return new DateTime(i.Year, i.Month, 1);
        }

        /// <summary>
        /// 鼠标左键，下一年按钮单击事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btNextYear_Click(object sender, RoutedEventArgs e)
        {
            ChangeDate(12);
        }

        /// <summary>
        /// 鼠标左键，下一月按钮单击事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btNextMonth_Click(object sender, RoutedEventArgs e)
        {
            ChangeDate(1);
        }

        /// <summary>
        /// 改变当前日期
        /// </summary>
        /// <param name="i"></param>
        void ChangeDate(int i)
        {
            // _dp before the reference month means _dp is the left panel and must stay at least
            // one month earlier. Otherwise it must stay at least one month later.
            if (DG(_dp.DisplayDate) < DG(_refDp.DisplayDate))
            {
                // For example, with the reference in month 5 and _dp in month 3, a +12 step would
                // cross it. _dp is clamped to month 4 and keeps its day offset, limited to that month's length.
                if (DG(_dp.DisplayDate.AddMonths(i)) >= DG(_refDp.DisplayDate))
                {
                    _dp.DisplayDate = _dp.DisplayDate.AddMonths((_refDp.DisplayDate.Year - _dp.DisplayDate.Year) * 12 + _refDp.DisplayDate.Month - _dp.DisplayDate.Month - 1);
                }
                else
                    _dp.DisplayDate = _dp.DisplayDate.AddMonths(i);
            }
            else
            {
                // For example, with the reference at 2024-05 and _dp at 2024-08, a -12 step lands
                // on 2023-08, which is not after the reference. _dp moves by (0)*12 + 5 - 8 + 1 =
                // -2 to 2024-06.
                if (DG(_dp.DisplayDate.AddMonths(i)) <= DG(_refDp.DisplayDate))
                {
                    _dp.DisplayDate = _dp.DisplayDate.AddMonths((_refDp.DisplayDate.Year - _dp.DisplayDate.Year) * 12 + _refDp.DisplayDate.Month - _dp.DisplayDate.Month + 1);
                }
                else
                    _dp.DisplayDate = _dp.DisplayDate.AddMonths(i);
            }
            // Refreshes the labels even if DisplayDate did not change, since setting it may not
            // raise DisplayDateChanged.
            Show();
        }

        /// <summary>
        /// 显示当前日期
        /// </summary>
        void Show()
        {
            // Both labels are formatted with the invariant culture, so the literal year and month
            // characters appear whatever the user's culture.
            tbYear.Text = _dp.DisplayDate.Year + "年";
            tbMonth.Text = _dp.DisplayDate.ToString("yyyy年MM月", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
