/*
 * Feeds a hover pointer on a LiveCharts cartesian chart into its view model. On mouse move, the
 * cursor's X is snapped to the nearest point of the second series and written to the pointer
 * properties, along with the cursor's raw Y. On mouse leave, each sum* value is copied back into
 * its amount property and the pointer is set to fixed coordinates.
 */
using Velritor.Plugin.Foreign.ViewModel;
using LiveCharts;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.View
{
    public partial class ChartExposureAnalysis : UserControl
    {
        private ChartExposureAnalysisViewModel vm;
        public ChartExposureAnalysis()
        {
            InitializeComponent();
            vm = (ChartExposureAnalysisViewModel)this.DataContext;
        }

        private void ExposureAnalysis_OnMouseMove(object sender, MouseEventArgs e)
        {
            // The view model is re-read on every event, so writes go to the current DataContext
            // rather than whatever the constructor saw.
            vm = (ChartExposureAnalysisViewModel)this.DataContext;
            LiveCharts.Wpf.CartesianChart cart = (LiveCharts.Wpf.CartesianChart)sender;

            if (cart.Series.Count > 1 && cart.Series[1] != null && cart.Series[1].Values != null && cart.Series[1].Values.Count > 0)
            {
                System.Windows.Point p = (e.GetPosition(cart));
                System.Windows.Point v = cart.ConvertToChartValues(p);
                // Only X is snapped. With points at X 3 and 4 and the cursor at 3.4, X becomes 3
                // while Y keeps the cursor's value.
                ChartPoint hitTest = cart.Series[1].ClosestPointTo(v.X, AxisOrientation.X);
                if(hitTest != null)
                {
                    vm.YPointerExposureAnalysis = v.Y;
                    vm.XPointerExposureAnalysis =  hitTest.X;
                }
            }
        }

        private void ExposureAnalysis_OnMouseLeave(object sender, MouseEventArgs e)
        {
            vm = (ChartExposureAnalysisViewModel)this.DataContext;
            vm.CFAmt = vm.sumCFAmt;
            vm.AlrdyLockCFAmt = vm.sumAlrdyLockCFAmt;
            vm.CFBuyAmt = vm.sumCFBuyAmt;
            vm.AlrdyLockCFBuyAmt = vm.sumAlrdyLockCFBuyAmt;
            vm.XPointerExposureAnalysis = -5;
            vm.YPointerExposureAnalysis = 0;
        }
    }
}
