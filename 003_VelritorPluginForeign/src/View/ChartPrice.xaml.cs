/*
 * Reports the hovered position on a LiveCharts price chart to its view model. Mouse move converts
 * the cursor to chart values, snaps X to the nearest point of the first series and keeps the raw
 * Y. Mouse leave blanks the three price strings and sets the pointer to fixed coordinates.
 */
using Velritor.Plugin.Foreign.ViewModel;
using LiveCharts;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.View
{
    public partial class ChartPrice : UserControl
    {
        private ChartPriceViewModel vm;
        public ChartPrice()
        {
            InitializeComponent();
            vm = (ChartPriceViewModel)this.DataContext;
        }

        private void Price_OnMouseMove(object sender, MouseEventArgs e)
        {
            vm = (ChartPriceViewModel)this.DataContext;
            LiveCharts.Wpf.CartesianChart cart = (LiveCharts.Wpf.CartesianChart)sender;

            if (cart.Series.Count > 0 && cart.Series[0] != null && cart.Series[0].Values != null && cart.Series[0].Values.Count > 0)
            {
                System.Windows.Point p = (e.GetPosition(cart));
                System.Windows.Point v = cart.ConvertToChartValues(p);
                ChartPoint hitTest = cart.Series[0].ClosestPointTo(v.X, AxisOrientation.X);
                if(hitTest != null)
                {
                    vm.YPointerPrice = v.Y;
                    vm.XPointerPrice =  hitTest.X;
                }
            }
        }

        private void Price_OnMouseLeave(object sender, MouseEventArgs e)
        {
            vm = (ChartPriceViewModel)this.DataContext;
            // All three price texts are cleared together, so none keeps a hovered value.
            vm.FrctPrc = "";
            vm.CurMktPrc = "";
            vm.TrgtPrc = "";
            vm.YPointerPrice = 0;
            vm.XPointerPrice = -50;
        }
    }
}
