/*
 * Tracks the mouse over a LiveCharts price-history chart for its view model. On move, the cursor
 * is converted to chart values, its X is snapped to the nearest point of the first series, and
 * both coordinates go to the pointer properties. On leave, HPrice is emptied and the pointer is
 * set to fixed values.
 */
using Velritor.Plugin.Foreign.ViewModel;
using LiveCharts;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.View
{
    public partial class ChartHistoryPrice : UserControl
    {
        private ChartHistoryPriceViewModel vm;
        public ChartHistoryPrice()
        {
            InitializeComponent();
            vm = (ChartHistoryPriceViewModel)this.DataContext;
        }

        private void HistoryPrice_OnMouseMove(object sender, MouseEventArgs e)
        {
            vm = (ChartHistoryPriceViewModel)this.DataContext;
            LiveCharts.Wpf.CartesianChart cart = (LiveCharts.Wpf.CartesianChart)sender;

            // Skips empty charts, where series 0 is absent or has no point to snap to.
            if (cart.Series.Count > 0 && cart.Series[0] != null && cart.Series[0].Values != null && cart.Series[0].Values.Count > 0)
            {
                System.Windows.Point p = (e.GetPosition(cart));
                System.Windows.Point v = cart.ConvertToChartValues(p);
                ChartPoint hitTest = cart.Series[0].ClosestPointTo(v.X, AxisOrientation.X);
                if(hitTest != null)
                {
                    vm.YPointerHistoryPrice = v.Y;
                    vm.XPointerHistoryPrice = hitTest.X;
                }
            }
        }

        private void HistoryPrice_OnMouseLeave(object sender, MouseEventArgs e)
        {
            vm = (ChartHistoryPriceViewModel)this.DataContext;
            vm.HPrice = "";
            vm.YPointerHistoryPrice = 0;
            vm.XPointerHistoryPrice = -50;
        }
    }
}
