// Stands in for Syncfusion SfChart's series: ColumnSeries and the data it reads from its items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>One data point: its category (X), its value (Y) and the index of its series.</summary>
    internal sealed class ChartPoint
    {
        public ChartPoint(object x, double y, int index, ChartSeries series)
        {
            X = x;
            Y = y;
            Index = index;
            Series = series;
        }

        public object X { get; }
        public double Y { get; }
        public int Index { get; }
        public ChartSeries Series { get; }
    }

    public abstract class ChartSeries : BindableObject
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(ChartSeries));

        public static readonly BindableProperty XBindingPathProperty = BindableProperty.Create(
            nameof(XBindingPath), typeof(string), typeof(ChartSeries));

        public static readonly BindableProperty YBindingPathProperty = BindableProperty.Create(
            nameof(YBindingPath), typeof(string), typeof(ChartSeries));

        public static readonly BindableProperty ColorModelProperty = BindableProperty.Create(
            nameof(ColorModel), typeof(ChartColorModel), typeof(ChartSeries));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>Name of the items' property that gives the category.</summary>
        public string XBindingPath
        {
            get => (string)GetValue(XBindingPathProperty);
            set => SetValue(XBindingPathProperty, value);
        }

        /// <summary>Name of the items' property that gives the value.</summary>
        public string YBindingPath
        {
            get => (string)GetValue(YBindingPathProperty);
            set => SetValue(YBindingPathProperty, value);
        }

        public ChartColorModel ColorModel
        {
            get => (ChartColorModel)GetValue(ColorModelProperty);
            set => SetValue(ColorModelProperty, value);
        }

        internal List<ChartPoint> ReadPoints()
        {
            var points = new List<ChartPoint>();
            if (ItemsSource == null)
                return points;
            var index = 0;
            foreach (var item in ItemsSource)
            {
                var y = Read(item, YBindingPath);
                points.Add(new ChartPoint(Read(item, XBindingPath) ?? index,
                    y == null ? 0 : Convert.ToDouble(y, CultureInfo.InvariantCulture), index, this));
                index++;
            }
            return points;
        }

        private static object Read(object item, string path) =>
            item == null || string.IsNullOrEmpty(path) ? null : item.GetType().GetProperty(path)?.GetValue(item);
    }

    /// <summary>A column per data point, from the bottom of the value axis up to the point's value.</summary>
    public class ColumnSeries : ChartSeries
    {
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(
            nameof(CornerRadius), typeof(CornerRadius), typeof(ColumnSeries), default(CornerRadius));

        public static readonly BindableProperty WidthProperty = BindableProperty.Create(
            nameof(Width), typeof(double), typeof(ColumnSeries), 0.8d);

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        /// <summary>Share of a category's slot that its column fills, from 0 to 1.</summary>
        public double Width
        {
            get => (double)GetValue(WidthProperty);
            set => SetValue(WidthProperty, value);
        }
    }

    public class ChartSeriesCollection : ObservableCollection<ChartSeries>
    {
    }
}
