/*
 * Shows a date range as two labels and lets the user change it through a popup that holds a
 * DateRangeUI. Releasing the left button on the grid loads the current range and the
 * EnableFutureDates setting into the inner control and opens the popup. When the inner control
 * reports a finished two-click range, the popup closes, the range is copied back, the labels
 * refresh and DateRangeChanged is raised. The plain DateStart/DateEnd properties and the
 * StartDate/EndDate dependency properties are kept in step, with the time of day dropped from the
 * plain ones. Day clicks reported by the inner control are raised again here as the bubbling
 * DateClick routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Frame.CommonControl.DateRange
{
    /// <summary>
    /// 日期范围UI
    /// </summary>
    public partial class DateRangeInputUI : UserControl
    {
        private bool isClickDate;

        /// <summary>
        /// 日期范围起始日期
        /// </summary>
        public DateTime DateStart { get; private set; }

        /// <summary>
        /// 日期范围结束日期
        /// </summary>
        public DateTime DateEnd { get; private set; }

        /// <summary>
        /// 日期范围变化事件
        /// </summary>
        public event EventHandler<object> DateRangeChanged;

        /// <summary>
        /// 允许选择包含的年月日
        /// </summary>
        public bool EnableFutureDates { get; set; }

        /// <summary>
        /// 引发单击路由事件
        /// </summary>
        public static readonly RoutedEvent DateClickRoutedEvent = EventManager.RegisterRoutedEvent("DateClick", RoutingStrategy.Bubble, typeof(EventHandler), typeof(DateRangeInputUI));


        /// <summary>
        /// 单击事件
        /// </summary>
        public event RoutedEventHandler DateClick
        {
            add { this.AddHandler(DateClickRoutedEvent, value); }
            remove { this.RemoveHandler(DateClickRoutedEvent, value); }
        }

        public DateRangeInputUI()
        {
            InitializeComponent();

            // The defaults allow future days and set a range from today to two days later, both at
            // midnight. StartDate and EndDate stay null until ChangeRange or a popup selection
            // sets them.
            EnableFutureDates = true;
            DateStart = DateOfNumber(DateTime.Now);
            DateEnd = DateOfNumber(DateTime.Now.AddDays(2));

            Update();

            dateRangeUI.DateRangeChanged += DateRangeUI_DateRangeChanged;
            dateRangeUI.DateClick += DateRangeUI_DateClick;
            dateRangePopup.Closed += DateRangePopup_Closed;
        }

        private void DateRangeUI_DateClick()
        {
            try
            {
                // The event is raised from this control, so handlers on its ancestors see clicks
                // made inside the popup's calendar; any exception thrown by a handler is swallowed
                // here.
                RoutedEventArgs routedEventArgs = new RoutedEventArgs(DateClickRoutedEvent, this);
                this.RaiseEvent(routedEventArgs);
            }
            catch (Exception)
            { }
        }

        private void DateRangePopup_Closed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 改变范围
        /// </summary>
        /// <param name="start">起始日期</param>
        /// <param name="end">结束日期</param>
        public void ChangeRange(DateTime start,DateTime end)
        {
            // Time parts are dropped before storing. Setting StartDate/EndDate afterwards runs
            // their callbacks, which refresh the labels from the same values. DateRangeChanged is
            // not raised here; it is raised only after a selection in the popup.
            DateStart = DateOfNumber(start);
            DateEnd = DateOfNumber(end);
            StartDate = DateStart;
            EndDate = DateEnd;

            Update();
        }

        //丢弃时分秒
        private DateTime DateOfNumber(DateTime d)
        {
            // Keeps only the year, month and day, so 14:35 on some day becomes 00:00 of that day;
            // the result's Kind is Unspecified.
            return new DateTime(d.Year, d.Month, d.Day);
        }

        //更新显示
        private void Update()
        {
            // With the invariant culture, the '/' in DateFormat comes out as a literal slash
            // whatever the user's regional date separator is.
            lbStart.Content = DateStart.ToString(DateRangeUI.DateFormat, System.Globalization.CultureInfo.InvariantCulture);
            lbEnd.Content = DateEnd.ToString(DateRangeUI.DateFormat, System.Globalization.CultureInfo.InvariantCulture);
        }

        //引发日期范围变化事件
        private void OnDateRangeChanged(object e)
        {
            DateRangeChanged?.Invoke(this, e);
        }

        private void DateRangeUI_DateRangeChanged(object s, object e)
        {
            // Copies both the plain and the dependency-property forms, so bindings to
            // StartDate/EndDate see the selection; the inner control's argument is passed on
            // unchanged to DateRangeChanged subscribers.
            isClickDate = true;
            dateRangePopup.IsOpen = false; // 外部消失

            DateStart = dateRangeUI.DateStart;
            DateEnd = dateRangeUI.DateEnd;
            StartDate = DateStart;
            EndDate = DateEnd;

            Update();

            OnDateRangeChanged(e);
        }

        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            isClickDate = false;
            // EnableFutureDates must be assigned before Init, because Init is where the inner
            // control passes it on to its two calendar panels; Init also clears any half-finished
            // selection from an earlier opening.
            dateRangeUI.EnableFutureDates = EnableFutureDates;
            dateRangeUI.Init(DateStart, DateEnd);
            dateRangePopup.IsOpen = true;
        }
        #region 依赖属性

        /// <summary>
        /// 起始日期
        /// </summary>
        public DateTime? StartDate
        {
            get { return (DateTime?)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        public static readonly DependencyProperty StartDateProperty =
            DependencyProperty.Register("StartDate", typeof(DateTime?), typeof(DateRangeInputUI), new PropertyMetadata(OnStartDateChanged));

        private static void OnStartDateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is DateRangeInputUI dateRange)
            {
                // When the new value is null, the label is blanked but DateStart keeps its
                // previous value, so clearing StartDate does not change the range the popup opens
                // with.
                var time = e.NewValue as DateTime?;

                dateRange.StartDate = time;
                dateRange.lbStart.Content = time != null ? ((DateTime)time).ToString(DateRangeUI.DateFormat, System.Globalization.CultureInfo.InvariantCulture) : "";
                if (dateRange.StartDate != null) dateRange.DateStart = dateRange.DateOfNumber((DateTime)dateRange.StartDate);
            }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? EndDate
        {
            get { return (DateTime?)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        public static readonly DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof(DateTime?), typeof(DateRangeInputUI), new PropertyMetadata(OnEndDateChanged));

        private static void OnEndDateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is DateRangeInputUI dateRange)
            {
                // Same as the start-date callback: a null value blanks lbEnd and leaves DateEnd
                // unchanged, and any other value is stored in DateEnd without its time part.
                var time = e.NewValue as DateTime?;

                dateRange.EndDate = time;
                dateRange.lbEnd.Content = time != null ? ((DateTime)time).ToString(DateRangeUI.DateFormat, System.Globalization.CultureInfo.InvariantCulture) : "";
                if (dateRange.EndDate != null) dateRange.DateEnd = dateRange.DateOfNumber((DateTime)dateRange.EndDate);
            }
        }



        #endregion
    }
}
