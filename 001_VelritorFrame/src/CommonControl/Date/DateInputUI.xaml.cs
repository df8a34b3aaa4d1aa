/*
 * Implements a date entry box that keeps a typed "yyyy-MM-dd" text field, a pop-up calendar
 * (dateUI) and the bindable DateContent property in step with each other. Typed text is parsed in
 * dateText_TextChanged, optionally checked against StartDate/EndDate, and then pushed into Date,
 * HasValue, the calendar and DateContent. A date picked in the calendar flows back through
 * dateUI_DateChanged into the text and DateContent. Whenever DateContent actually changes from
 * inside the control, the bound Command is executed with the new value. The shared flag
 * IsUITextChanged and the detaching of the TextChanged handler during programmatic writes stop
 * these paths from feeding back into each other.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Velritor.Frame.CommonControl.Date
{
    public partial class DateInputUI : System.Windows.Controls.UserControl, System.Windows.Input.ICommandSource
    {
        /// <summary>
        /// Bubbling routed event raised after every calendar pick, once the text, DateContent and
        /// command have been updated and the popup is closed.
        /// </summary>
        public static readonly RoutedEvent DateClickRoutedEvent =
            EventManager.RegisterRoutedEvent("DateClick", RoutingStrategy.Bubble, typeof(System.EventHandler), typeof(DateUI));

        public event RoutedEventHandler DateClick
        {
            add { AddHandler(DateClickRoutedEvent, value); }
            remove { RemoveHandler(DateClickRoutedEvent, value); }
        }

        /// <summary>
        /// Nullable bound date. Null means no date; setting it from outside rewrites the text
        /// through DateChangedCallback.
        /// </summary>
        public static readonly DependencyProperty DateContentProperty =
            DependencyProperty.Register("DateContent", typeof(DateTime?), typeof(DateInputUI),
            new PropertyMetadata(DateChangedCallback));

        /// <summary>
        /// Lower bound, compared by day only; null or DateTime.MinValue means no lower limit.
        /// </summary>
        public static readonly DependencyProperty StartDateProperty =
            DependencyProperty.Register("StartDate", typeof(DateTime?), typeof(DateInputUI),
            new PropertyMetadata(StartDateChangedCallback));

        /// <summary>
        /// Upper bound; null or DateTime.MinValue means no upper limit.
        /// </summary>
        public static readonly DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof(DateTime?), typeof(DateInputUI),
            new PropertyMetadata(EndDateChangedCallback));

        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.Register("HeaderText", typeof(string), typeof(DateInputUI), new PropertyMetadata(null));

        public static readonly DependencyProperty HeaderTextVisibleProperty =
            DependencyProperty.Register("HeaderTextVisible", typeof(Visibility), typeof(DateInputUI),
            new PropertyMetadata(Visibility.Collapsed));

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(System.Windows.Input.ICommand), typeof(DateInputUI), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(DateInputUI), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandTargetProperty =
            DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(DateInputUI), new PropertyMetadata(null));

        public static readonly DependencyProperty IsHeaderReadOnlyProperty =
            DependencyProperty.Register("IsHeaderReadOnly", typeof(bool), typeof(DateInputUI), new PropertyMetadata(false));

        public static readonly DependencyProperty IsMarkBorderBrushProperty =
            DependencyProperty.Register("IsMarkBorderBrush", typeof(bool), typeof(DateInputUI), new PropertyMetadata(false));

        /// <summary>
        /// Last accepted date, or DateTime.MinValue when the field is empty; the timer restores the
        /// text from this value after invalid input.
        /// </summary>
        public DateTime Date { get; private set; }
        /// <summary>
        /// True while Date holds a real value; it is copied to the calendar before the popup opens.
        /// </summary>
        public bool HasValue { get; private set; }
        /// <summary>
        /// Copied into the calendar each time it is initialised or opened, so changes take effect
        /// on the next open.
        /// </summary>
        public bool EnableFutureDates { get; set; }
        public DateTime? DateContent
        {
            get { return (DateTime?)GetValue(DateContentProperty); }
            set
            {
                SetValue(DateContentProperty, value);
            }
        }

        public DateTime? EndDate
        {
            get { return (DateTime?)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        public DateTime? StartDate
        {
            get { return (DateTime?)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        public Visibility HeaderTextVisible
        {
            get { return (Visibility)GetValue(HeaderTextVisibleProperty); }
            set { SetValue(HeaderTextVisibleProperty, value); }
        }


        /// <summary>
        /// Set only while SetDateContentValue writes DateContent, so DateChangedCallback can tell
        /// internal writes from external ones.
        /// </summary>
        public bool IsUITextChanged { get; private set; }

        /// <summary>
        /// Off by default; when on, typed dates outside StartDate..EndDate are rejected and the
        /// previous text is put back.
        /// </summary>
        public bool IsValidateDateRange
        {
            get { return (bool)GetValue(IsValidateDateRangeProperty); }
            set { SetValue(IsValidateDateRangeProperty, value); }
        }

        public static readonly DependencyProperty IsValidateDateRangeProperty =
            DependencyProperty.Register("IsValidateDateRange", typeof(bool), typeof(DateInputUI), new PropertyMetadata(false));

        public System.Windows.Input.ICommand Command
        {
            get { return (System.Windows.Input.ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        public bool IsHeaderReadOnly
        {
            get { return (bool)GetValue(IsHeaderReadOnlyProperty); }
            set { SetValue(IsHeaderReadOnlyProperty, value); }
        }


        public bool IsMarkBorderBrush
        {
            get { return (bool)GetValue(IsMarkBorderBrushProperty); }
            set { SetValue(IsMarkBorderBrushProperty, value); }
        }

        /// <summary>
        /// Fires once after invalid text to reset the field; it runs off the UI thread, so its
        /// handler marshals through the Dispatcher.
        /// </summary>
        private System.Timers.Timer _timer;
        /// <summary>
        /// Delay in milliseconds before invalid text is replaced; zero or less disables the reset.
        /// </summary>
        private int _showWarnTime;
        /// <summary>
        /// Guards Loaded, which can fire more than once, so the initial parse runs only the first
        /// time.
        /// </summary>
        private bool loading = false;

        /// <summary>
        /// Wires the calendar, popup and text box; no user-driven parsing happens here, only in the
        /// Loaded and TextChanged handlers.
        /// </summary>
        public DateInputUI()
        {
            this.InitializeComponent();
            this._showWarnTime = 1500;
            _timer = new System.Timers.Timer();
            _timer.Elapsed += new System.Timers.ElapsedEventHandler(_timer_Elapsed);
            this.EnableFutureDates = true;

            // Initial Date is now, but HasValue stays false; the first Loaded parse sets Date to
            // MinValue if the text is empty.
            this.Date = DateTime.Now;

            // At construction these are still their defaults; later values reach the calendar
            // through the Start/EndDate callbacks.
            dateUI.StartDate = StartDate;
            dateUI.EndDate = EndDate;
            dateUI.DateChanged += new EventHandler<object>(dateUI_DateChanged);
            dateRangePopup.Closed += new EventHandler(dateRangePopup_Closed);
            dateText.TextChanged += new TextChangedEventHandler(dateText_TextChanged);
            this.Loaded += new RoutedEventHandler(DateInputUI_Loaded);
        }

        /// <summary>
        /// Parses whatever text the template or a binding put in the box before load, skipping the
        /// range check so a preset value is never reverted.
        /// </summary>
        void DateInputUI_Loaded(object sender, RoutedEventArgs e)
        {
            if (!loading)
            {
                loading = true;
                dateText_TextChanged(null, null, false);
            }
        }

        /// <summary>
        /// StaysOpen false makes the popup close when the user clicks outside it.
        /// </summary>
        private void PopupUI_Loaded()
        {
            dateRangePopup.StaysOpen = false;
        }

        /// <summary>
        /// Stopped first so it fires once per invalid entry. Writing dateText.Text here is not
        /// shielded, so it re-enters dateText_TextChanged and re-parses the restored text.
        /// </summary>
        private void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _timer.Stop();
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                new InvokeHandler(()
                    =>
                {
                    // An empty Date (MinValue) clears the box instead of showing the minimum date.
                    string dateString = "";
                    if (Date != DateTime.MinValue)
                    {
                        dateString = this.Date.ToString(DateUI.DateFormat, CultureInfo.InvariantCulture);
                    }
                    dateText.Text = dateString;
                }
                ));

        }

        private delegate void InvokeHandler();

        /// <summary>
        /// Event-handler entry point; user edits always go through the range check when
        /// IsValidateDateRange is on.
        /// </summary>
        private void dateText_TextChanged(object sender, TextChangedEventArgs e)
        {
            dateText_TextChanged(sender, e, true);
        }

        /// <summary>
        /// Core parse step. Empty text clears the value; valid text is accepted or, when out of
        /// range, replaced by the previous text; unparseable text schedules a reset via the timer.
        /// isCheckDateRange is false only for the initial Loaded parse.
        /// </summary>
        private void dateText_TextChanged(object sender, TextChangedEventArgs e, bool isCheckDateRange)
        {
            if (!string.IsNullOrWhiteSpace(this.dateText.Text))
            {
                DateTime date = DateTime.MinValue;
                // Only the exact pattern is accepted, with surrounding whitespace allowed; partial
                // input while typing fails here and arms the timer.
                if (DateTime.TryParseExact(this.dateText.Text, "yyyy-MM-dd", CultureInfo.InvariantCulture,
                                DateTimeStyles.AllowWhiteSpaces, out date))
                {
                    if (isCheckDateRange && IsValidateDateRange)
                    {
                        if (IsInDateRange(date, StartDate, EndDate))
                        {
                            HasValue = true;
                            this.Date = date;
                            dateUI.EnableFutureDates = EnableFutureDates;
                            dateUI_Init(this.Date);
                            SetDateContentValue(new DateTime?(date));
                        }
                        else
                        {
                            // Out-of-range input is reverted immediately (not via the timer) to
                            // the last accepted date, without touching DateContent or the command.
                            DateTime lastDate = this.Date;
                            if (lastDate != DateTime.MinValue)
                            {
                                HasValue = true;
                                string dateString = lastDate.ToString(DateUI.DateFormat, CultureInfo.InvariantCulture);
                                UpdateDateText(dateString);
                            }
                            else
                            {
                                HasValue = false;
                                UpdateDateText("");
                            }
                        }
                    }
                    else
                    {
                        HasValue = true;
                        this.Date = date;
                        dateUI.EnableFutureDates = EnableFutureDates;
                        dateUI_Init(this.Date);
                        SetDateContentValue(new DateTime?(date));
                    }
                }
                else
                {
                    // Invalid text leaves Date, HasValue and DateContent unchanged until the reset
                    // restores the text.
                    if (this._showWarnTime > 0)
                    {
                        this._timer.Interval = this._showWarnTime;
                        this._timer.Start();
                    }
                }
            }
            else
            {
                // Clearing the box clears DateContent, which runs the command with null if it was
                // previously set.
                this.Date = DateTime.MinValue;
                HasValue = false;
                SetDateContentValue(null);

            }
        }

        /// <summary>
        /// Inclusive day-based check. The start bound is truncated to its date, so any time on the
        /// start day passes. A parsed date is always at midnight, so a date on EndDate's day is at
        /// or before EndDate and passes too.
        /// </summary>
        private bool IsInDateRange(DateTime date, DateTime? startDate, DateTime? endDate)
        {
            bool checkStart = true;
            if (startDate.HasValue && startDate.Value != DateTime.MinValue)
            {
                checkStart = date >= startDate.Value.Date;
            }

            bool checkEnd = true;
            if (endDate.HasValue && endDate.Value != DateTime.MinValue)
            {
                checkEnd = date <= endDate.Value;
            }

            return checkStart && checkEnd;
        }

        /// <summary>
        /// An empty Date opens the calendar on today rather than on DateTime.MinValue.
        /// </summary>
        private void dateUI_Init(DateTime inputDate)
        {
            if (inputDate == DateTime.MinValue)
                dateUI.Init(DateTime.Now);
            else
                dateUI.Init(inputDate);
        }

        /// <summary>
        /// Handles a pick in the calendar. The popup is closed in finally even if updating fails,
        /// and DateClick is raised after that regardless.
        /// </summary>
        private void dateUI_DateChanged(object sender, object args)
        {
            try
            {
                DateTime dtInfo = dateUI.Date;
                HasValue = true;
                this.Date = dtInfo;

                string dateString = dtInfo.ToString(DateUI.DateFormat, CultureInfo.InvariantCulture);
                // Written with TextChanged detached, so the picked date is not re-parsed or
                // range-checked.
                UpdateDateText(dateString);
                SetDateContentValue(dtInfo);
            }
            catch (Exception)
            {
            }
            finally
            {
                dateRangePopup.IsOpen = false;
            }
            try
            {
                var routeEventArgs = new RoutedEventArgs(DateClickRoutedEvent, this);
                this.RaiseEvent(routeEventArgs);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Programmatic text write. Detaching the handler stops the text from being parsed again,
        /// and reattaching in finally keeps it from being lost if the write throws.
        /// </summary>
        private void UpdateDateText(string text)
        {
            try
            {
                this.dateText.TextChanged -= new TextChangedEventHandler(dateText_TextChanged);
                this.dateText.Text = text;
            }
            catch (Exception)
            {
            }
            finally
            {
                this.dateText.TextChanged += new TextChangedEventHandler(dateText_TextChanged);
            }
        }

        private void dateRangePopup_Closed(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Marks clicks inside the popup as handled so they stop bubbling further up the tree.
        /// </summary>
        private void popupUI_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Syncs settings and the current date into the calendar before opening, since the calendar
        /// keeps its own state between opens.
        /// </summary>
        private void dateInput_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            dateUI.EnableFutureDates = EnableFutureDates;
            dateUI.HasValue = HasValue;
            dateUI_Init(this.Date);
            dateRangePopup.IsOpen = true;
        }

        private void expandImgBtn_Click(object sender, RoutedEventArgs e)
        {
            dateUI.EnableFutureDates = EnableFutureDates;
            dateUI.HasValue = HasValue;
            dateUI_Init(this.Date);
            dateRangePopup.IsOpen = true;
        }

        #region DependencyProperty事件

        /// <summary>
        /// Runs on every DateContent change. Changes made by SetDateContentValue are skipped
        /// because the text already matches. External values are truncated to their date and
        /// written to the text with the handler detached, so no parse, range check or command
        /// follows.
        /// </summary>
        private static void DateChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var ctl = sender as DateInputUI;
            if (ctl != null && !ctl.IsUITextChanged)
            {
                var dtInfo = e.NewValue as DateTime?;
                string dateString = "";
                if (dtInfo.HasValue)
                {
                    dateString = dtInfo.Value.Date.ToString(DateUI.DateFormat, CultureInfo.InvariantCulture);
                    ctl.HasValue = true;
                    ctl.Date = dtInfo.Value.Date;
                }
                else
                {
                    ctl.HasValue = false;
                    ctl.Date = System.DateTime.MinValue;
                }

                try
                {
                    ctl.dateText.TextChanged -= new TextChangedEventHandler(ctl.dateText_TextChanged);
                    ctl.dateText.Text = dateString;
                }
                catch (Exception)
                {

                }
                finally
                {
                    ctl.dateText.TextChanged += new TextChangedEventHandler(ctl.dateText_TextChanged);
                }
            }
        }

        /// <summary>
        /// Forwards the start bound to the calendar truncated to midnight; the StartDate property
        /// itself keeps any time part.
        /// </summary>
        private static void StartDateChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var ctl = sender as DateInputUI;
            if (ctl != null)
            {
                var dtInfo = e.NewValue as DateTime?;
                if (dtInfo != null)
                {
                    dtInfo = dtInfo.Value.Date;
                }
                ctl.dateUI.StartDate = dtInfo;
            }
        }

        /// <summary>
        /// Same as the start callback: the calendar gets the day only, while IsInDateRange compares
        /// against the untruncated EndDate.
        /// </summary>
        private static void EndDateChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var ctl = sender as DateInputUI;
            if (ctl != null)
            {
                DateTime? dtInfo = e.NewValue as DateTime?;
                if (dtInfo != null)
                {
                    dtInfo = dtInfo.Value.Date;
                }
                ctl.dateUI.EndDate = dtInfo;
            }
        }

        #endregion

        /// <summary>
        /// Runs the bound command with the new date. A RoutedCommand is routed to CommandTarget, or
        /// to this control when none is set. Any other ICommand is called directly, and only if
        /// CanExecute allows it. Exceptions are logged, not rethrown.
        /// </summary>
        private void ExecuteCommandSource(
            System.Windows.Input.ICommandSource commandSource, System.DateTime? args)
        {
            try
            {
                System.Windows.Input.ICommand command = commandSource.Command;
                if (command != null)
                {
                    IInputElement commandTarget = commandSource.CommandTarget;
                    System.Windows.Input.RoutedCommand routedCommand = command as System.Windows.Input.RoutedCommand;
                    if (routedCommand != null)
                    {
                        if (commandTarget == null)
                        {
                            commandTarget = commandSource as IInputElement;
                        }
                        if (routedCommand.CanExecute(args, commandTarget))
                        {
                            routedCommand.Execute(args, commandTarget);
                        }
                        // Prevents a RoutedCommand from also going through the plain ICommand
                        // branch.
                        return;
                    }
                    else if (command.CanExecute(args))
                    {
                        command.Execute(args);
                    }
                }
            }
            catch (Exception ex)
            {
                Allemex.Core.Logger.LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// Single place where internal changes reach DateContent. Equal values are ignored, so
        /// re-entering the same date neither rewrites DateContent nor runs the command.
        /// </summary>
        private void SetDateContentValue(DateTime? value)
        {
            var dateContent = this.DateContent;
            if (dateContent != value)
            {
                try
                {
                    // Makes DateChangedCallback skip the text rewrite for this write; reset in
                    // finally so later external writes are handled again.
                    IsUITextChanged = true;
                    DateContent = value;
                }
                catch (Exception)
                {
                }
                finally
                {
                    IsUITextChanged = false;
                }

                // Runs even if the DateContent write threw, since that exception is swallowed
                // above.
                ExecuteCommandSource(this, value);
            }
        }
    }
}
