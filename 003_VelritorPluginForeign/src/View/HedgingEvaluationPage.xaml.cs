/*
 * Links a LiveCharts price chart to the view model from DataContext. Moving the mouse snaps X to
 * the nearest point of Series[1] and sets both the pointer and SelectedX, with Y held just below
 * MinPrice when the cursor goes lower. Leaving the chart blanks the price texts and resets the
 * pointer.
 */
using Velritor.Plugin.Foreign.ViewModel;
using Allemex.Common.UIFrame.TabPanel;
using LiveCharts;
using LiveCharts.Wpf;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.View
{
    public partial class HedgingEvaluationPage : BasePage
    {
        private HedgingEvaluationViewModel vm;

        public HedgingEvaluationPage()
        {
            InitializeComponent();
            vm = (HedgingEvaluationViewModel)this.DataContext;
        }

        private void Price_OnMouseMove(object sender, MouseEventArgs e)
        {
            vm = (HedgingEvaluationViewModel)this.DataContext;
            var chart = (CartesianChart)sender;

            // Requires at least two series because the snapping uses the second one.
            if (chart.Series.Count > 1 && chart.Series[1] != null && chart.Series[1].Values != null && chart.Series[1].Values.Count > 0)
            {
                var mp = e.GetPosition(chart);
                var cc = chart.ConvertToChartValues(mp);
                var closestPointPos = chart.Series[1].ClosestPointTo(cc.X, AxisOrientation.X);

                if (closestPointPos != null)
                {
                    // Keeps the Y pointer from dropping further below the data: with MinPrice 6.5
                    // and cursor Y 6.2, YPointerPrice becomes 5.5; at 6.5 or above the raw Y is
                    // used.
                    if (cc.Y < vm.MinPrice)
                    {
                        vm.YPointerPrice = vm.MinPrice - 1;
                    }
                    else
                    {
                        vm.YPointerPrice = cc.Y;
                    }
                    vm.XPointerPrice = closestPointPos.X;
                    vm.SelectedX = closestPointPos.X;
                }
            }
        }

        private void Price_OnMouseLeave(object sender, MouseEventArgs e)
        {
            vm = (HedgingEvaluationViewModel)this.DataContext;

            vm.ExgSetlFrnCyAmt = "";
            vm.TxnPrc = "";
            vm.CurMktPrc = "";
            vm.TrgtPrc = "";

            vm.XPointerPrice = -50;
            vm.YPointerPrice = 0;
        }
    }
}
