/*
 * Mouse handlers for four LiveCharts cartesian charts feed pointer positions into the view model
 * taken from the page's DataContext. On each move, the mouse position is converted to chart
 * coordinates, X snaps to the nearest point of one tracked series while Y follows the cursor, and
 * the results go to that chart's pointer properties. The IntlgIvsCnslt and Price charts also write
 * each other's X pointer, so they move together. On leave, handlers reset pointers to fixed
 * values, blank price texts and copy the sum* totals back into the displayed amount properties.
 */
using Velritor.Plugin.Foreign.ViewModel;
using Allemex.Common.UIFrame.TabPanel;
using LiveCharts;
using LiveCharts.Wpf;
using System.Windows;
using System.Windows.Input;
using static System.Double;

namespace Velritor.Plugin.Foreign.View
{
    public partial class ForeginInvestReportPage : BasePage
    {
        /// <summary>
        /// Cached view model; every handler reassigns it from DataContext before use, so a
        /// DataContext replaced after construction is picked up on the next event.
        /// </summary>
        private ForeginInvestReportViewModel vm;

        public ForeginInvestReportPage()
        {
            InitializeComponent();
            // Relies on the XAML setting DataContext during InitializeComponent; a null
            // DataContext casts to null without error, while a DataContext of another type throws
            // InvalidCastException.
            vm = (ForeginInvestReportViewModel)this.DataContext;
        }

        /// <summary>
        /// Tracks Series[1], so nothing happens unless the chart has at least two series and the
        /// second one holds values.
        /// </summary>
        private void ExposureAnalysis_OnMouseMove(object sender, MouseEventArgs e)
        {
            vm = (ForeginInvestReportViewModel)this.DataContext;
            var chart = (CartesianChart)sender;

            if (chart.Series.Count > 1 && chart.Series[1] != null && chart.Series[1].Values != null && chart.Series[1].Values.Count > 0)
            {
                var mp = e.GetPosition(chart);
                // Turns the pixel position into axis units, for example a cursor over the third
                // category might give X 2.4 and Y 130.5.
                var cc = chart.ConvertToChartValues(mp);
                // Searches along X only; in the example the closest point has X 2, which becomes
                // the pointer X while Y stays at the raw 130.5, so the marker snaps horizontally
                // but follows the cursor vertically.
                var closestPointPos = chart.Series[1].ClosestPointTo(cc.X, AxisOrientation.X);

                // A null result leaves both pointers at their previous values.
                if (closestPointPos != null)
                {
                    vm.YPointerExposureAnalysis = cc.Y;
                    vm.XPointerExposureAnalysis = closestPointPos.X;
                }
            }
        }

        /// <summary>
        /// Restores every displayed amount from its sum* counterpart and puts the pointers at X -5,
        /// Y 0; unlike the IntlgIvsCnslt and Price leave handlers, it leaves the price texts and
        /// the other charts' pointers as they are.
        /// </summary>
        private void ExposureAnalysis_OnMouseLeave(object sender, MouseEventArgs e)
        {
            vm = (ForeginInvestReportViewModel)this.DataContext;
            vm.CFAmt = vm.sumCFAmt;
            vm.AlrdyLockCFAmt = vm.sumAlrdyLockCFAmt;
            vm.IntlgIvsCnsltPlAddAmt = vm.sumIntlgIvsCnsltPlAddAmt;
            vm.IntlgIvsCnsltPlAddAmtFmtBsnTp = vm.sumIntlgIvsCnsltPlAddAmtFmtBsnTp;
            vm.CFBuyAmt = vm.sumCFBuyAmt;
            vm.AlrdyLockCFBuyAmt = vm.sumAlrdyLockCFBuyAmt;
            vm.IntlgIvsCnsltPlAddBuyAmt = vm.sumIntlgIvsCnsltPlAddBuyAmt;
            vm.IvsCnsltPlAddBuyAmtFmtBsnTp = vm.sumIvsCnsltPlAddBuyAmtFmtBsnTp;
            vm.XPointerExposureAnalysis = -5;
            vm.YPointerExposureAnalysis = 0;
        }

        /// <summary>
        /// Same snapping as the exposure chart on Series[1], but it also moves XPointerPrice so the
        /// price chart's pointer follows this chart horizontally.
        /// </summary>
        private void IntlgIvsCnslt_OnMouseMove(object sender, MouseEventArgs e)
        {
            vm = (ForeginInvestReportViewModel)this.DataContext;
            var chart = (CartesianChart)sender;
            if (chart.Series.Count > 1 && chart.Series[1] != null && chart.Series[1].Values != null && chart.Series[1].Values.Count > 0)
            {
                var mp = e.GetPosition(chart);
                var cc = chart.ConvertToChartValues(mp);
                var closestPointPos = chart.Series[1].ClosestPointTo(cc.X, AxisOrientation.X);

                if (closestPointPos != null)
                {
                    vm.YPointerIntlgIvsCnslt = cc.Y;
                    vm.XPointerIntlgIvsCnslt = closestPointPos.X;
                    vm.XPointerPrice = closestPointPos.X;
                }
            }
        }

        /// <summary>
        /// Because a move here also drove the price pointer, this resets both the IntlgIvsCnslt and
        /// price pointers, each to its own resting X (-5 and -50), after restoring the amounts and
        /// clearing the three price texts.
        /// </summary>
        private void IntlgIvsCnslt_OnMouseLeave(object sender, MouseEventArgs e)
        {
            vm = (ForeginInvestReportViewModel)this.DataContext;
            vm.CFAmt = vm.sumCFAmt;
            vm.AlrdyLockCFAmt = vm.sumAlrdyLockCFAmt;
            vm.IntlgIvsCnsltPlAddAmt = vm.sumIntlgIvsCnsltPlAddAmt;
            vm.IntlgIvsCnsltPlAddAmtFmtBsnTp = vm.sumIntlgIvsCnsltPlAddAmtFmtBsnTp;
            vm.CFBuyAmt = vm.sumCFBuyAmt;
            vm.AlrdyLockCFBuyAmt = vm.sumAlrdyLockCFBuyAmt;
            vm.IntlgIvsCnsltPlAddBuyAmt = vm.sumIntlgIvsCnsltPlAddBuyAmt;
            vm.IvsCnsltPlAddBuyAmtFmtBsnTp = vm.sumIvsCnsltPlAddBuyAmtFmtBsnTp;

            vm.FrctPrc = "";
            vm.CurMktPrc = "";
            vm.TrgtPrc = "";

            vm.YPointerIntlgIvsCnslt = 0;
            vm.XPointerIntlgIvsCnslt = -5;
            vm.YPointerPrice = 0;
            vm.XPointerPrice = -50;
        }

        /// <summary>
        /// Tracks Series[0], so one series with values is enough; only the history-price pointer is
        /// updated.
        /// </summary>
        private void HistoryPrice_OnMouseMove(object sender, MouseEventArgs e)
        {
            vm = (ForeginInvestReportViewModel)this.DataContext;
            var chart = (CartesianChart)sender;

            if (chart.Series.Count > 0 && chart.Series[0] != null && chart.Series[0].Values != null && chart.Series[0].Values.Count > 0)
            {
                var mp = e.GetPosition(chart);
                var cc = chart.ConvertToChartValues(mp);
                var closestPointPos = chart.Series[0].ClosestPointTo(cc.X, AxisOrientation.X);

                if (closestPointPos != null)
                {
                    vm.YPointerHistoryPrice = cc.Y;
                    vm.XPointerHistoryPrice = closestPointPos.X;
                }
            }
        }

        /// <summary>
        /// Clears HPrice and resets only the history-price pointer, since its move handler touches
        /// no other chart.
        /// </summary>
        private void HistoryPrice_OnMouseLeave(object sender, MouseEventArgs e)
        {
            vm = (ForeginInvestReportViewModel)this.DataContext;

            vm.HPrice = "";

            vm.YPointerHistoryPrice = 0;
            vm.XPointerHistoryPrice = -50;
        }

        /// <summary>
        /// Mirror of IntlgIvsCnslt_OnMouseMove but on Series[0]: sets the price pointer and copies
        /// the snapped X into XPointerIntlgIvsCnslt.
        /// </summary>
        private void Price_OnMouseMove(object sender, MouseEventArgs e)
        {
            vm = (ForeginInvestReportViewModel)this.DataContext;
            var chart = (CartesianChart)sender;

            if (chart.Series.Count > 0 && chart.Series[0] != null && chart.Series[0].Values != null && chart.Series[0].Values.Count > 0)
            {
                var mp = e.GetPosition(chart);
                var cc = chart.ConvertToChartValues(mp);
                var closestPointPos = chart.Series[0].ClosestPointTo(cc.X, AxisOrientation.X);

                if (closestPointPos != null)
                {
                    vm.YPointerPrice = cc.Y;
                    vm.XPointerPrice = closestPointPos.X;
                    vm.XPointerIntlgIvsCnslt = closestPointPos.X;
                }
            }
        }

        /// <summary>
        /// Performs the same reset as IntlgIvsCnslt_OnMouseLeave, so leaving either linked chart
        /// clears both pointers and all price texts; a change to one should be matched in the
        /// other.
        /// </summary>
        private void Price_OnMouseLeave(object sender, MouseEventArgs e)
        {
            vm = (ForeginInvestReportViewModel)this.DataContext;
            vm.CFAmt = vm.sumCFAmt;
            vm.AlrdyLockCFAmt = vm.sumAlrdyLockCFAmt;
            vm.IntlgIvsCnsltPlAddAmt = vm.sumIntlgIvsCnsltPlAddAmt;
            vm.IntlgIvsCnsltPlAddAmtFmtBsnTp = vm.sumIntlgIvsCnsltPlAddAmtFmtBsnTp;
            vm.CFBuyAmt = vm.sumCFBuyAmt;
            vm.AlrdyLockCFBuyAmt = vm.sumAlrdyLockCFBuyAmt;
            vm.IntlgIvsCnsltPlAddBuyAmt = vm.sumIntlgIvsCnsltPlAddBuyAmt;
            vm.IvsCnsltPlAddBuyAmtFmtBsnTp = vm.sumIvsCnsltPlAddBuyAmtFmtBsnTp;

            vm.FrctPrc = "";
            vm.CurMktPrc = "";
            vm.TrgtPrc = "";
            vm.YPointerIntlgIvsCnslt = 0;
            vm.XPointerIntlgIvsCnslt = -5;
            vm.YPointerPrice = 0;
            vm.XPointerPrice = -50;
        }
    }
}
