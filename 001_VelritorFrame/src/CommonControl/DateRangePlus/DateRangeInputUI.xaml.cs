/*
 * Shows a start and end date in two text boxes and opens a range picker in a popup when the image
 * is clicked, seeded from whatever the boxes currently parse to. A selection in the picker closes
 * the popup, copies its dates back, refreshes the boxes and raises DateRangeChanged. Each date is
 * kept twice: DateStart/DateEnd always hold a value stripped to midnight, while the nullable,
 * bindable StartDate/EndDate drive the text boxes through their change callbacks. Leaving a box
 * after editing it reparses the text and writes the result, or null, back to StartDate/EndDate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Globalization;

namespace Velritor.Frame.CommonControl.DateRangePlus
{
    /// <summary>
    /// DateRangeInputUI.xaml 的交互逻辑
    /// </summary>
    public partial class DateRangeInputUI : UserControl
    {
        /// <summary>
        /// Command命令
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
           DependencyProperty.Register("Command", typeof(ICommand), typeof(DateRangeInputUI), new PropertyMetadata(null));

        /// <summary>
        /// Command命令属性
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// 起始日期，只允许下面的代码更改
        /// </summary>
        public DateTime DateStart
        {
            // Set only by ChangeRange, by a picker selection and by the StartDate change callback;
            // an empty StartDate leaves the previous value in place.
            get;
            private set;
        }

        /// <summary>
        /// 结束日期，只允许下面的代码更改
        /// </summary>
        public DateTime DateEnd
        {
            get;
            private set;
        }

        /// <summary>
        /// 时间选择处理的时间
        /// </summary>
        public event EventHandler<object> DateRangeChanged;

        /// <summary>
        /// 是否启用未来的日期
        /// </summary>
        public bool EnableFutureDates { get; set; }

        /// <summary>
        /// 日期单击路由事件
        /// </summary>
        public static readonly RoutedEvent DateClickRoutedEvent =
            EventManager.RegisterRoutedEvent("DateClick", RoutingStrategy.Bubble, typeof(EventHandler), typeof(DateRangeInputUI));

        /// <summary>
        /// 日期单击事件
        /// </summary>
        public event RoutedEventHandler DateClick
        {
            // Handlers attach to the routed event, so an ancestor element can also catch the click
            // as it bubbles up.
            add { this.AddHandler(DateClickRoutedEvent, value); }
            remove { this.RemoveHandler(DateClickRoutedEvent, value); }
        }

        /// <summary>
        /// 是否已在弹出框中选择了日期范围
        /// </summary>
        bool _rangeSelected;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DateRangeInputUI()
        {
            InitializeComponent();

            // Default range is today to two days later, both at midnight, with future dates
            // allowed in the picker.
            EnableFutureDates = true;
            DateStart = NoHour(DateTime.Now);
            DateEnd = NoHour(DateTime.Now.AddDays(2));

            // The picker's selection and date clicks are forwarded through this control's own
            // events.
            dateRangeUI.DateRangeChanged += new EventHandler<object>(dateRangeUI_DateRangeChanged);
            dateRangeUI.DateClick += new Action(dateRangeUI_DateClick);
            dateRangePopup.Closed += new EventHandler(dateRangePopup_Closed);
        }

        /// <summary>
        /// 单击按钮后的事件处理
        /// </summary>
        void dateRangeUI_DateClick()
        {
            try
            {
                // Turns the picker's parameterless Action into a bubbling routed event with this
                // control as its source.
                RoutedEventArgs arg = new RoutedEventArgs(DateClickRoutedEvent, this);
                this.RaiseEvent(arg);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 时间选择弹出框关闭事件
        /// </summary>
        void dateRangePopup_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 重置日期范围
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public void ChangeRange(DateTime start, DateTime end)
        {
            // Strips the time first. For example, 2024-03-05 14:30 is stored as 2024-03-05 00:00
            // before it reaches StartDate.
            this.DateStart = NoHour(start);
            this.DateEnd = NoHour(end);
            // Setting the dependency properties also runs their callbacks, which rewrite the text
            // boxes; Refresh then writes the same dates again.
            this.StartDate = DateStart;
            this.EndDate = DateEnd;

            Refresh();
        }

        /// <summary>
        /// 去除时间字段
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        DateTime NoHour(DateTime i)
        {
            // Keeps year, month and day only; the result's Kind is Unspecified whatever the
            // input's Kind was.
            return new DateTime(i.Year, i.Month, i.Day);
        }

        /// <summary>
        /// 刷新用户控件
        /// </summary>
        void Refresh()
        {
            // Uses the picker's shared DateFormat and the invariant culture, so these boxes match
            // the picker's display.
            lbStart.Text = this.DateStart.ToString(DateRangeUI.DateFormat, CultureInfo.InvariantCulture);
            lbEnd.Text = this.DateEnd.ToString(DateRangeUI.DateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 触发日期范围改变事件
        /// </summary>
        /// <param name="e"></param>
        void OnDateRangeChanged(object e)
        {
            // Checked so that raising with no subscribers does nothing; the picker's argument is
            // passed through unchanged.
            if (DateRangeChanged != null)
                DateRangeChanged(this, e);
        }

        /// <summary>
        /// 时间选择框的时间发生变化事件处理
        /// </summary>
        void dateRangeUI_DateRangeChanged(object sender, object e)
        {
            _rangeSelected = true;
            // Closes the popup before copying the dates, then raises DateRangeChanged last, so
            // subscribers already see the new DateStart and DateEnd.
            dateRangePopup.IsOpen = false;
            this.DateStart = dateRangeUI.DateStart;
            this.DateEnd = dateRangeUI.DateEnd;
            this.StartDate = DateStart;
            this.EndDate = DateEnd;

            Refresh();
            OnDateRangeChanged(e);
        }

        /// <summary>
        /// 鼠标左键，按钮单击事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lbImg_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // An empty box keeps today's date. A box that fails to parse leaves DateTime.MinValue,
            // since TryParse writes the default value on failure.
            DateTime dStart = DateTime.Now.Date, dEnd = DateTime.Now.Date;
            Enums enums = Enums.no;

            bool startErr = false, endErr = false;
            if (!string.IsNullOrEmpty(lbStart.Text))
            {
                // startErr and endErr hold TryParse's success result, true when the text parsed
                // with the current culture.
                startErr = DateTime.TryParse(lbStart.Text, out dStart);
            }

            if (!string.IsNullOrEmpty(lbEnd.Text))
            {
                endErr = DateTime.TryParse(lbEnd.Text, out dEnd);
            }

            // Tells the picker which ends are known. For example, a start of "2024-3-5" with an
            // end of "abc" gives left, rewrites the start as 2024-03-05 and clears the end box.
            if (startErr && endErr)
            {
                enums = Enums.all;
                lbStart.Text = dStart.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                lbEnd.Text = dEnd.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            else if (startErr)
            {
                enums = Enums.left;
                lbStart.Text = dStart.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                lbEnd.Text = "";
            }
            else if (endErr)
            {
                enums = Enums.right;
                lbStart.Text = "";
                lbEnd.Text = dEnd.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            else
            {
                enums = Enums.no;
                lbStart.Text = "";
                lbEnd.Text = "";
            }

            // The flag is cleared each time the popup opens and is set again only when the picker
            // reports a range.
            _rangeSelected = false;
            // Copied on every open, so a change to EnableFutureDates after construction still
            // reaches the picker.
            dateRangeUI.EnableFutureDates = this.EnableFutureDates;
            dateRangeUI.Init(dStart, dEnd, enums);
            dateRangePopup.IsOpen = true;
        }

        /// <summary>
        /// 起始日期属性
        /// </summary>
        public DateTime? StartDate
        {
            get { return (DateTime?)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        /// <summary>
        /// 起始日期依赖属性
        /// </summary>
        public static readonly DependencyProperty StartDateProperty =
            DependencyProperty.Register("StartDate", typeof(DateTime?), typeof(DateRangeInputUI),
            new PropertyMetadata(null, OnStartDatePropertyChanged)
           );

        /// <summary>
        /// 起始日期依赖属性，属性改变后的事件处理方法
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnStartDatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared, so it casts the sender to reach this instance's
            // text box and DateStart.
            DateRangeInputUI ui = d as DateRangeInputUI;

            if (ui != null)
            {
                DateTime? date = e.NewValue as DateTime?;
                ui.StartDate = date;
                // A null start empties the box; a value is shown in DateFormat, not in the
                // yyyy-MM-dd form used on focus loss.
                ui.lbStart.Text = date.HasValue ? date.Value.ToString(DateRangeUI.DateFormat, CultureInfo.InvariantCulture) : "";

                if (date.HasValue)
                {
                    ui.DateStart = ui.NoHour(date.Value);
                }
            }
        }

        /// <summary>
        /// 结束日期属性
        /// </summary>
        public DateTime? EndDate
        {
            get { return (DateTime?)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        /// <summary>
        /// 结束日期依赖属性
        /// </summary>
        public static readonly DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof(DateTime?), typeof(DateRangeInputUI),
            new PropertyMetadata(null, OnEndDatePropertyChanged)
           );

        /// <summary>
        /// 结束日期依赖属性，属性改变后的事件处理方法
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnEndDatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DateRangeInputUI ui = d as DateRangeInputUI;

            if (ui != null)
            {
                // Null clears the end box and leaves DateEnd unchanged; any value is stored in
                // DateEnd stripped to midnight.
                DateTime? date = e.NewValue as DateTime?;
                ui.EndDate = date;
                ui.lbEnd.Text = date.HasValue ? date.Value.ToString(DateRangeUI.DateFormat, CultureInfo.InvariantCulture) : "";
                if (date.HasValue)
                {
                    ui.DateEnd = ui.NoHour(date.Value);
                }
            }
        }
        #region 开始、结束日期编辑框失去鼠标焦点事件处理方法

        /// <summary>
        /// 起始日期编辑框失去鼠标焦点事件处理方法。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbStart_LostFocus(object sender, RoutedEventArgs e)
        {
            DateTime lbStartDate = DateTime.Now.Date;
            // Valid text is first normalised to yyyy-MM-dd and then pushed to StartDate. The
            // callback reformats it with DateFormat only when the value actually changes.
            if (!string.IsNullOrEmpty(lbStart.Text) && DateTime.TryParse(lbStart.Text, out lbStartDate))
            {
                lbStart.Text = lbStartDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                this.StartDate = lbStartDate;
            }
            else
            {
                // Empty or unparsable text clears both the box and StartDate, but DateStart keeps
                // its last value.
                lbStart.Text = "";
                this.StartDate = null;
            }
        }

        /// <summary>
        /// 结束日期编辑框失去鼠标焦点事件处理方法。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbEnd_LostFocus(object sender, RoutedEventArgs e)
        {
            DateTime lbEndDate = DateTime.Now.Date;
            // Mirrors the start box: valid text becomes EndDate, anything else clears the box and
            // sets EndDate to null.
            if (!string.IsNullOrEmpty(lbEnd.Text) && DateTime.TryParse(lbEnd.Text, out lbEndDate))
            {
                lbEnd.Text = lbEndDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                this.EndDate = lbEndDate;
            }
            else
            {
                lbEnd.Text = "";
                this.EndDate = null;
            }
        }
        #endregion

        /// <summary>
        /// 日期范围选择状态
        /// </summary>
        public enum Enums
        {
            /// <summary>
            /// In the image-click handler: left means only the start parsed, right only the end,
            /// all both, and no neither.
            /// </summary>
            left = 0,
            right = 1,
            all = 2,
            no = 3,
        }
    }
}
