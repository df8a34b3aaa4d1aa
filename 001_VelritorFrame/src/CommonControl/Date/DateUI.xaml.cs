/*
 * Wraps a DatePanel and a header, forwards range and option settings to the panel and re-raises
 * the panel's picks. The constructor pushes the default unbounded range and the current month to
 * the panel and subscribes to DatePanel.DateChanged. Init must then be called to set ParentPanel
 * and the options and to preselect a date through MouseOverDate.
 */
using System;

using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl.Date
{
    /// <summary>
    /// DateUI.xaml 的交互逻辑
    /// </summary>
    public partial class DateUI : UserControl
    {

        public static readonly string DateFormat = "yyyy-MM-dd";

        private DateTime? _start;
        private DateTime? _end;

        public bool EnableFutureDates { get; set; }
        public event EventHandler<object> DateChanged;

        public DateTime Date { get; set; }

        public bool HasValue { get; set; }

        public DateTime? StartDate
        {
            get
            {
                if (_start == null)
                {
                    _start = DateTime.MinValue;
                }
                return _start;
            }
            set
            {
                // Setters forward the value to datePanel1, so both controls share the same range.
                _start = value;
                datePanel1.StartDate = _start;
            }
        }
        public DateTime? EndDate
        {
            get
            {
                if (_end == null)
                {
                    _end = DateTime.MaxValue;
                }
                return _end;
            }
            set
            {
                _end = value;
                this.datePanel1.EndDate = _end;
            }
        }
        public DateUI()
        {
            InitializeComponent();
            datePanel1.StartDate=StartDate;
            datePanel1.EndDate = EndDate;
            datePanel1.DisplayDate = DateTime.Now;
            
            header1.BindDatePanel(datePanel1);
            
            datePanel1.DateChanged += (b, c) =>
            {
                this.Date = c;
                this.datePanel1.Date = c;
                datePanel1.RefreshSelection(true);
                // The payload is a new empty object, so listeners read the picked day from Date.
                this.DateChanged?.Invoke(this, new Object());
            };

        }
        public void Init(DateTime date)
        {
            datePanel1.ParentPanel = this;
            datePanel1.HasValue = HasValue;
            datePanel1.EnableFutureDates = EnableFutureDates;
            // HasValue and EnableFutureDates are assigned first because this DisplayDate
            // assignment rebuilds the grid and reads them.
            datePanel1.DisplayDate = date;
            MouseOverDate = date;
        }

        /// <summary>
        /// Write-only: it sets the panel's Date and restyles the cells, leaving this control's Date
        /// unchanged.
        /// </summary>
        public DateTime MouseOverDate
        {
            set
            {
                datePanel1.Date = value;
                datePanel1.RefreshSelection(true);
            }
        }
    }
}
