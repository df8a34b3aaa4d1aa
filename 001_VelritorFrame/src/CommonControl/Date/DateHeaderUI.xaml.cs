/*
 * Shows a DatePanel's display year and month and steps that date with four buttons. BindDatePanel
 * stores the panel, fills the labels and subscribes to its DisplayDateChanged. Each button shifts
 * the panel's DisplayDate by a month count and then refreshes the labels. The panel must be bound
 * before any button is pressed, because the handlers read it directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl.Date
{
    public partial class DateHeaderUI : UserControl
    {
        Calendar CalendarUI;
        DatePanel dp;

        public DateHeaderUI()
        {
            InitializeComponent();

            // Month buttons pass ±1 and year buttons ±12, so one method handles all four moves.
            btPrevMonth.PreviewMouseLeftButtonDown += (b, e) =>
            {
                ToPrevMounth(-1);
            };
            btPrevYear.PreviewMouseLeftButtonDown += (b, e) =>
            {
                ToPrevMounth(-12);
            };
            btNextMonth.PreviewMouseLeftButtonDown += (b, e) =>
            {
                ToPrevMounth(1);
            };
            btNextYear.PreviewMouseLeftButtonDown += (b, e) =>
            {
                ToPrevMounth(12);
            };
        }

        void ToPrevMounth(int i)
        {
            // AddMonths clamps the day to the target month, so 31 January plus 1 becomes the last
            // day of February.
            dp.DisplayDate = dp.DisplayDate.AddMonths(i);
            SetYearMonth();
        }
        void SetYearMonth()
        {
            tbYear.Text = dp.DisplayDate.Year + "年";
            // "MM" zero-pads the month, so March shows as 03月.
            tbMonth.Text = dp.DisplayDate.ToString("MM月");
        }

        public void BindDatePanel(DatePanel dp)
        {
            this.dp = dp;
            SetYearMonth();

            // Keeps the labels in step when the panel's date is changed from outside this header.
            this.dp.DisplayDateChanged += PanelTBSetDataChaged;
        }

        private void PanelTBSetDataChaged(object sender, DateTime e)
        {
            SetYearMonth();
            var dpStartYear = dp.DateStart.Year;
            var dpStartMonth = dp.DateStart.Month;

            var pTrue = true;
            var nTrue = true;
           
            SetPrevNextVisible(pTrue, nTrue);
        }
        public void SetPrevNextVisible(bool prevVisible, bool nextVisible)
        {
            // Hidden, unlike Collapsed, keeps the buttons' layout space, so the header does not
            // shift when they disappear.
            var vis = prevVisible ? Visibility.Visible : Visibility.Hidden;
            btPrevMonth.Visibility =
            btPrevYear.Visibility = vis;

            var visN = nextVisible ? Visibility.Visible : Visibility.Hidden;
            btNextMonth.Visibility =
                btNextYear.Visibility = visN;
        }
        public void PrevsVisible(bool b)
        {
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
        public void NextsVisible(bool b)
        {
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
