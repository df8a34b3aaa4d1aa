// Stand-in for LiveCharts' chart values (not served): a plain observable collection of the plotted values.
using System.Collections;
using System.Collections.ObjectModel;

namespace LiveCharts
{
    public interface IChartValues : IList
    {
    }

    public class ChartValues<T> : ObservableCollection<T>, IChartValues
    {
    }

    public enum AxisOrientation
    {
        X,
        Y
    }

    /// <summary>A point of a series: X is its index in the values, Y its value.</summary>
    public class ChartPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
