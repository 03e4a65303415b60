// Stands in for Syncfusion's SfChart: a column chart laid out from Xamarin.Forms boxes and labels.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    /// <summary>
    /// Lays out its column series against the primary (category) and secondary (numerical) axes: value labels on
    /// the left, category labels below, major grid lines and one box per data point. It is laid out again, once,
    /// on the main thread after any axis, series or data change, so that all values set together are in place.
    /// </summary>
    public class SfChart : ContentView
    {
        public static readonly BindableProperty PrimaryAxisProperty = BindableProperty.Create(
            nameof(PrimaryAxis), typeof(ChartAxis), typeof(SfChart), propertyChanged: OnPartChanged);

        public static readonly BindableProperty SecondaryAxisProperty = BindableProperty.Create(
            nameof(SecondaryAxis), typeof(ChartAxis), typeof(SfChart), propertyChanged: OnPartChanged);

        /// <summary>
        /// Every column of every series that has no Custom palette gets this one colour, while
        /// SfChart gives each series its own colour from its palette.
        /// </summary>
        private static readonly Color DefaultColumnColor = Color.SteelBlue;
        private readonly List<INotifyCollectionChanged> _watchedItems = new List<INotifyCollectionChanged>();
        private bool _layoutPending;

        public SfChart()
        {
            Series.CollectionChanged += OnSeriesChanged;
        }

        public ChartAxis PrimaryAxis
        {
            get => (ChartAxis)GetValue(PrimaryAxisProperty);
            set => SetValue(PrimaryAxisProperty, value);
        }

        public ChartAxis SecondaryAxis
        {
            get => (ChartAxis)GetValue(SecondaryAxisProperty);
            set => SetValue(SecondaryAxisProperty, value);
        }

        public ChartSeriesCollection Series { get; } = new ChartSeriesCollection();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var part in Parts())
                SetInheritedBindingContext(part, BindingContext);
        }

        private IEnumerable<BindableObject> Parts() =>
            new BindableObject[] { PrimaryAxis, SecondaryAxis }.Concat(Series).Where(p => p != null);

        private static void OnPartChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var chart = (SfChart)bindable;
            chart.Unwatch((BindableObject)oldValue);
            chart.Watch((BindableObject)newValue);
            chart.RequestLayout();
        }

        private void OnSeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var old in e.OldItems?.Cast<BindableObject>() ?? Enumerable.Empty<BindableObject>())
                Unwatch(old);
            foreach (var added in e.NewItems?.Cast<BindableObject>() ?? Enumerable.Empty<BindableObject>())
                Watch(added);
            RequestLayout();
        }

        private void Watch(BindableObject part)
        {
            if (part == null)
                return;
            SetInheritedBindingContext(part, BindingContext);
            part.PropertyChanged += OnPartPropertyChanged;
        }

        private void Unwatch(BindableObject part)
        {
            if (part != null)
                part.PropertyChanged -= OnPartPropertyChanged;
        }

        private void OnPartPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != BindingContextProperty.PropertyName)
                RequestLayout();
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => RequestLayout();

        private void RequestLayout()
        {
            if (_layoutPending)
                return;
            _layoutPending = true;
            Device.BeginInvokeOnMainThread(() =>
            {
                _layoutPending = false;
                LayOutChart();
            });
        }

        /// <summary>
        /// The chart is rebuilt whole from BoxView and Label children, which become Content, while
        /// SfChart draws through platform renderers.
        /// </summary>
        private void LayOutChart()
        {
            foreach (var items in _watchedItems)
                items.CollectionChanged -= OnItemsChanged;
            _watchedItems.Clear();
            foreach (var items in Series.Select(s => s.ItemsSource).OfType<INotifyCollectionChanged>())
            {
                items.CollectionChanged += OnItemsChanged;
                _watchedItems.Add(items);
            }

            // Only ColumnSeries are read and drawn, and any other kind of series in Series is left
            // out, while SfChart draws every series it holds.
            var columnSeries = Series.OfType<ColumnSeries>().ToList();
            var points = columnSeries.SelectMany(s => s.ReadPoints()).ToList();
            var categoryAxis = PrimaryAxis ?? new CategoryAxis();
            var valueAxis = SecondaryAxis as NumericalAxis ?? new NumericalAxis();
            categoryAxis.CreateLabels(points);
            valueAxis.CreateLabels(points);

            var categories = CategoryAxis.Categories(points);
            double minimum = valueAxis.ActualMinimum, range = valueAxis.ActualMaximum - valueAxis.ActualMinimum;
            double Share(double value) => Math.Max(0, Math.Min(1, (value - minimum) / range));

            var plot = new AbsoluteLayout();
            var valueLabels = new AbsoluteLayout();
            var categoryLabels = new Grid { ColumnSpacing = 0 };

            foreach (var label in valueAxis.VisibleLabels)
            {
                var share = Share(label.Position);
                if (valueAxis.ShowMajorGridLines)
                    AddLine(plot, valueAxis.MajorGridLineStyle, new Rectangle(0, 1 - share, 1, 0), AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.YProportional | AbsoluteLayoutFlags.WidthProportional);
                valueLabels.Children.Add(MakeLabel(label, valueAxis.LabelStyle), new Rectangle(1, 1 - share, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize), AbsoluteLayoutFlags.PositionProportional);
            }

            foreach (var label in categoryAxis.VisibleLabels)
            {
                var column = (int)label.Position;
                categoryLabels.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                var text = MakeLabel(label, categoryAxis.LabelStyle);
                text.HorizontalTextAlignment = TextAlignment.Center;
                categoryLabels.Children.Add(text, column, 0);
                if (categoryAxis.ShowMajorGridLines)
                    AddLine(plot, categoryAxis.MajorGridLineStyle, new Rectangle(Centre(column, categories.Count, 0), 0, 0, 1), AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.YProportional | AbsoluteLayoutFlags.HeightProportional);
            }

            for (var s = 0; s < columnSeries.Count; s++)
            {
                var series = columnSeries[s];
                var slot = 1.0 / Math.Max(1, categories.Count);
                var width = slot * Math.Max(0, Math.Min(1, series.Width)) / columnSeries.Count;
                foreach (var point in points.Where(p => p.Series == series))
                {
                    var left = categories.IndexOf(point.X) * slot + (slot - width * columnSeries.Count) / 2 + s * width;
                    var bottom = Share(Math.Max(minimum, 0));
                    var top = Share(point.Y);
                    var column = new BoxView
                    {
                        Color = series.ColorModel?.ColorAt(point.Index, DefaultColumnColor) ?? DefaultColumnColor,
                        CornerRadius = series.CornerRadius
                    };
                    plot.Children.Add(column, Proportional(left, 1 - Math.Max(top, bottom), width, Math.Abs(top - bottom)), AbsoluteLayoutFlags.All);
                }
            }

            AddLine(plot, valueAxis.AxisLineStyle, new Rectangle(0, 0, 0, 1), AbsoluteLayoutFlags.YProportional | AbsoluteLayoutFlags.HeightProportional);
            AddLine(plot, categoryAxis.AxisLineStyle, new Rectangle(0, 1, 1, 0), AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.YProportional | AbsoluteLayoutFlags.WidthProportional);

            var grid = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Star } },
                RowDefinitions = { new RowDefinition { Height = GridLength.Star }, new RowDefinition { Height = GridLength.Auto } }
            };
            grid.Children.Add(valueLabels, 0, 0);
            grid.Children.Add(plot, 1, 0);
            grid.Children.Add(categoryLabels, 1, 1);
            Content = grid;
        }

        /// <summary>Proportional X of something of no width centred in a category's slot.</summary>
        private static double Centre(int index, int count, double width) => (index + 0.5) / Math.Max(1, count) - width / 2;

        /// <summary>
        /// Turns a box given as shares of the plot (left, top, width, height) into AbsoluteLayout's proportional
        /// bounds, where X and Y place the box within the room left beside it.
        /// </summary>
        private static Rectangle Proportional(double left, double top, double width, double height) =>
            new Rectangle(width < 1 ? left / (1 - width) : 0, height < 1 ? top / (1 - height) : 0, width, height);

        private static void AddLine(AbsoluteLayout plot, ChartLineStyle style, Rectangle bounds, AbsoluteLayoutFlags flags)
        {
            var thickness = style?.StrokeWidth ?? 1;
            if (thickness <= 0)
                return;
            if (bounds.Width == 0)
                bounds.Width = thickness;
            if (bounds.Height == 0)
                bounds.Height = thickness;
            plot.Children.Add(new BoxView { Color = style?.StrokeColor ?? Color.Gray }, bounds, flags);
        }

        private static Label MakeLabel(ChartAxisLabel label, ChartAxisLabelStyle style)
        {
            var text = new Label { Text = label.LabelContent?.ToString() };
            if (style == null)
                return text;
            text.TextColor = style.TextColor;
            text.FontAttributes = style.FontAttributes;
            text.FontSize = style.FontSize;
            text.FontFamily = style.FontFamily;
            return text;
        }
    }
}
