// Stands in for Syncfusion SfChart's axes: CategoryAxis and NumericalAxis, which make the labels the chart shows.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public class ChartAxisLabel
    {
        public ChartAxisLabel(double position, object labelContent)
        {
            Position = position;
            LabelContent = labelContent;
        }

        /// <summary>Where the label stands: a category's index, or a value on a numerical axis.</summary>
        public double Position { get; }

        public object LabelContent { get; set; }
    }

    public abstract class ChartAxis : BindableObject
    {
        public static readonly BindableProperty ShowMajorGridLinesProperty = BindableProperty.Create(
            nameof(ShowMajorGridLines), typeof(bool), typeof(ChartAxis), true);

        public static readonly BindableProperty ShowMinorGridLinesProperty = BindableProperty.Create(
            nameof(ShowMinorGridLines), typeof(bool), typeof(ChartAxis), false);

        public static readonly BindableProperty MajorTickStyleProperty = BindableProperty.Create(
            nameof(MajorTickStyle), typeof(ChartAxisTickStyle), typeof(ChartAxis));

        public static readonly BindableProperty LabelStyleProperty = BindableProperty.Create(
            nameof(LabelStyle), typeof(ChartAxisLabelStyle), typeof(ChartAxis));

        public static readonly BindableProperty AxisLineStyleProperty = BindableProperty.Create(
            nameof(AxisLineStyle), typeof(ChartLineStyle), typeof(ChartAxis));

        public static readonly BindableProperty MajorGridLineStyleProperty = BindableProperty.Create(
            nameof(MajorGridLineStyle), typeof(ChartLineStyle), typeof(ChartAxis));

        public bool ShowMajorGridLines
        {
            get => (bool)GetValue(ShowMajorGridLinesProperty);
            set => SetValue(ShowMajorGridLinesProperty, value);
        }

        /// <summary>Lines between the major ones; held only, not drawn here.</summary>
        public bool ShowMinorGridLines
        {
            get => (bool)GetValue(ShowMinorGridLinesProperty);
            set => SetValue(ShowMinorGridLinesProperty, value);
        }

        public ChartAxisTickStyle MajorTickStyle
        {
            get => (ChartAxisTickStyle)GetValue(MajorTickStyleProperty);
            set => SetValue(MajorTickStyleProperty, value);
        }

        public ChartAxisLabelStyle LabelStyle
        {
            get => (ChartAxisLabelStyle)GetValue(LabelStyleProperty);
            set => SetValue(LabelStyleProperty, value);
        }

        public ChartLineStyle AxisLineStyle
        {
            get => (ChartLineStyle)GetValue(AxisLineStyleProperty);
            set => SetValue(AxisLineStyleProperty, value);
        }

        public ChartLineStyle MajorGridLineStyle
        {
            get => (ChartLineStyle)GetValue(MajorGridLineStyleProperty);
            set => SetValue(MajorGridLineStyleProperty, value);
        }

        /// <summary>The labels made by the last OnCreateLabels.</summary>
        public ObservableCollection<ChartAxisLabel> VisibleLabels { get; } = new ObservableCollection<ChartAxisLabel>();

        /// <summary>The chart's data points, handed over before OnCreateLabels runs.</summary>
        internal IReadOnlyList<ChartPoint> Points { get; private set; } = new List<ChartPoint>();

        /// <summary>Fills VisibleLabels for the current data; overrides call it first, then change the labels.</summary>
        protected virtual void OnCreateLabels()
        {
        }

        internal void CreateLabels(IReadOnlyList<ChartPoint> points)
        {
            Points = points;
            VisibleLabels.Clear();
            OnCreateLabels();
        }
    }

    /// <summary>One label per category (the X values of the series, in order of first appearance).</summary>
    public class CategoryAxis : ChartAxis
    {
        protected override void OnCreateLabels()
        {
            base.OnCreateLabels();
            foreach (var category in Categories(Points).Select((c, i) => new ChartAxisLabel(i, c)))
                VisibleLabels.Add(category);
        }

        internal static IList<object> Categories(IEnumerable<ChartPoint> points) => points.Select(p => p.X).Distinct().ToList();
    }

    /// <summary>
    /// Labels from Minimum to Maximum every Interval; what is not set comes from the data (from zero or the
    /// lowest value up to the highest, in five steps).
    /// </summary>
    public class NumericalAxis : ChartAxis
    {
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create(
            nameof(Minimum), typeof(double?), typeof(NumericalAxis));

        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(
            nameof(Maximum), typeof(double?), typeof(NumericalAxis));

        public static readonly BindableProperty IntervalProperty = BindableProperty.Create(
            nameof(Interval), typeof(double?), typeof(NumericalAxis));

        public double? Minimum
        {
            get => (double?)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double? Maximum
        {
            get => (double?)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public double? Interval
        {
            get => (double?)GetValue(IntervalProperty);
            set => SetValue(IntervalProperty, value);
        }

        internal double ActualMinimum => Minimum ?? Math.Min(0, Points.Count > 0 ? Points.Min(p => p.Y) : 0);

        internal double ActualMaximum
        {
            get
            {
                var maximum = Maximum ?? (Points.Count > 0 ? Points.Max(p => p.Y) : 0);
                return maximum > ActualMinimum ? maximum : ActualMinimum + 1;
            }
        }

        /// <summary>
        /// Without Interval the step is a fifth of the range, whatever the chart's size: with a
        /// lowest value of 0 and a highest of 13 the labels are 0, 2.6, 5.2, 7.8, 10.4 and 13.
        /// SfChart instead picks a rounded interval from the axis length.
        /// </summary>
        internal double ActualInterval =>
            Interval > 0 ? Interval.Value : (ActualMaximum - ActualMinimum) / 5;

        protected override void OnCreateLabels()
        {
            base.OnCreateLabels();
            double minimum = ActualMinimum, maximum = ActualMaximum, interval = ActualInterval;
            for (var step = 0; minimum + step * interval <= maximum + interval / 1000; step++)
            {
                var position = minimum + step * interval;
                VisibleLabels.Add(new ChartAxisLabel(position, Format(position, LabelStyle?.LabelFormat)));
            }
        }

        private static string Format(double value, string format)
        {
            if (string.IsNullOrEmpty(format))
                return value.ToString(CultureInfo.CurrentCulture);
            return format.Contains("{0")
                ? string.Format(CultureInfo.CurrentCulture, format, value)
                : value.ToString(format, CultureInfo.CurrentCulture);
        }
    }
}
