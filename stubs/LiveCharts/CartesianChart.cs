// Stand-in for LiveCharts.Wpf's chart and series (not served): they hold the values and map points, but draw nothing.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace LiveCharts.Wpf
{
    public abstract class Series : FrameworkElement
    {
        public static readonly DependencyProperty ValuesProperty =
            DependencyProperty.Register("Values", typeof(IChartValues), typeof(Series));

        public IChartValues Values
        {
            get { return (IChartValues)GetValue(ValuesProperty); }
            set { SetValue(ValuesProperty, value); }
        }

        /// <summary>The point whose index (X) or value (Y) lies nearest to the given one; null when there are no values.</summary>
        public ChartPoint ClosestPointTo(double value, AxisOrientation orientation)
        {
            if (Values == null || Values.Count == 0) return null;
            var points = Values.Cast<object>().Select((v, i) => new ChartPoint { X = i, Y = Convert.ToDouble(v) });
            return points.OrderBy(p => Math.Abs((orientation == AxisOrientation.X ? p.X : p.Y) - value)).First();
        }
    }

    public class LineSeries : Series
    {
    }

    public class ColumnSeries : Series
    {
    }

    public class SeriesCollection : ObservableCollection<Series>
    {
    }

    public class CartesianChart : Control
    {
        public CartesianChart()
        {
            Series.CollectionChanged += (s, e) => ShareDataContext();
            DataContextChanged += (s, e) => ShareDataContext();
        }

        public SeriesCollection Series { get; } = new SeriesCollection();

        // The series are not in the visual tree, so they bind against the chart's data context.
        private void ShareDataContext()
        {
            foreach (var series in Series) series.DataContext = DataContext;
        }

        /// <summary>Maps a position on the control to chart values: X to a value index, Y between the lowest and highest value.</summary>
        public Point ConvertToChartValues(Point screenPoint)
        {
            var values = Series.Where(s => s.Values != null).SelectMany(s => s.Values.Cast<object>().Select(Convert.ToDouble)).ToList();
            int count = Series.Where(s => s.Values != null).Select(s => s.Values.Count).DefaultIfEmpty(0).Max();
            if (values.Count == 0 || ActualWidth <= 0 || ActualHeight <= 0) return new Point();
            double min = values.Min(), max = values.Max();
            return new Point(screenPoint.X / ActualWidth * Math.Max(count - 1, 0),
                max - screenPoint.Y / ActualHeight * (max - min));
        }
    }
}
