/*
 * Feeds a hover pointer on a LiveCharts chart into its view model. On mouse move, the cursor's X
 * is snapped to the nearest point of the second series, and that X plus the raw Y go to the
 * pointer properties. On mouse leave, eight amount properties, plain and buy side, are restored
 * from their sum* fields and the pointer is set to fixed coordinates.
 */
using Velritor.Plugin.Foreign.ViewModel;
using LiveCharts;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.View
{
    public partial class ChartIntlgIvsCnslt : UserControl
    {
        private ChartIntlgIvsCnsltViewModel vm;
        public ChartIntlgIvsCnslt()
        {
            InitializeComponent();
            vm = (ChartIntlgIvsCnsltViewModel)this.DataContext;
        }

        private void IntlgIvsCnslt_OnMouseMove(object sender, MouseEventArgs e)
        {
            vm = (ChartIntlgIvsCnsltViewModel)this.DataContext;
            LiveCharts.Wpf.CartesianChart cart = (LiveCharts.Wpf.CartesianChart)sender;

            // The snap uses the second series, so at least two series must exist and the second
            // must hold values.
            if (cart.Series.Count > 1 && cart.Series[1] != null && cart.Series[1].Values != null && cart.Series[1].Values.Count > 0)
            {
                System.Windows.Point p = (e.GetPosition(cart));
                System.Windows.Point v = cart.ConvertToChartValues(p);
                ChartPoint hitTest = cart.Series[1].ClosestPointTo(v.X, AxisOrientation.X);
                if(hitTest != null)
                {
                    vm.YPointerIntlgIvsCnslt = v.Y;
                    vm.XPointerIntlgIvsCnslt =  hitTest.X;
                }
            }
        }
        private void IntlgIvsCnslt_OnMouseLeave(object sender, MouseEventArgs e)
        {
            vm = (ChartIntlgIvsCnsltViewModel)this.DataContext;
            // Each amount is paired with a sum* field of the same name, and each pair is restored
            // one by one.
            vm.CFAmt = vm.sumCFAmt;
            vm.AlrdyLockCFAmt = vm.sumAlrdyLockCFAmt;
            vm.IntlgIvsCnsltPlAddAmt = vm.sumIntlgIvsCnsltPlAddAmt;
            vm.IntlgIvsCnsltPlAddAmtFmtBsnTp = vm.sumIntlgIvsCnsltPlAddAmtFmtBsnTp;
            vm.CFBuyAmt = vm.sumCFBuyAmt;
            vm.AlrdyLockCFBuyAmt = vm.sumAlrdyLockCFBuyAmt;
            vm.IntlgIvsCnsltPlAddBuyAmt = vm.sumIntlgIvsCnsltPlAddBuyAmt;
            vm.IvsCnsltPlAddBuyAmtFmtBsnTp = vm.sumIvsCnsltPlAddBuyAmtFmtBsnTp;
            vm.YPointerIntlgIvsCnslt = 0;
            vm.XPointerIntlgIvsCnslt = -5;
        }
    }
}
