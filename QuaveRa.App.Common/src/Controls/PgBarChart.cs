/*
 * A Grid-based bar chart fed by a collection of PgBarChartEntry items, with an equilateral
 * triangle pointer for the last bar that the host places in a RelativeLayout. A new ItemsSource or
 * a visibility change redraws the chart through RedrawChart, while a pointer color change only
 * recolors the triangle. The plain properties for title, colors and ZeroValueReplacement only
 * store the value and raise PropertyChanged, and setting them triggers no redraw here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using QuaveRa.App.Common.Models;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public partial class PgBarChart : Grid
    {
        private const double DefaultHeightRequest = 200;
        private const int HeaderRowHeight = 20;
        private const int XAxisLabelsRowHeight = 30;
        private const int FooterRowHeight = 10;
        private const int YAxisLabelFontSize = 8;
        private const int XAxisLabelFontSize = 8;
        private const int HorizontalLines = 6;


        /// <summary>
        /// Only the triangle's fill is updated when this changes; the bars are not redrawn.
        /// </summary>
        public static readonly BindableProperty LastBarPointerColorProperty =
            BindableProperty.Create(nameof(LastBarPointerColor), typeof(Color), typeof(PgBarChart), null,
                BindingMode.OneWay,
                propertyChanged: LastBarPointerColorChanged);

        /// <summary>
        /// The null default resolves to false for a bool property, so the pointer starts hidden.
        /// </summary>
        public static readonly BindableProperty ShowLastBarPointerProperty =
            BindableProperty.Create(nameof(ShowLastBarPointer), typeof(bool), typeof(PgBarChart), null,
                BindingMode.OneWay,
                propertyChanged: ShowLastBarPointerChanged);
        
        /// <summary>
        /// The change callback redraws only for a non-null sequence; setting null leaves the chart
        /// as it was last drawn.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable<PgBarChartEntry>), typeof(PgBarChart), null,
                BindingMode.OneWay,
                propertyChanged: ItemsSourceChanged);

        
        /// <summary>
        /// The pointer exists from construction but appears only after
        /// AddLastBarPointerToRelativeLayout places it.
        /// </summary>
        public PgBarChart()
        {
            _lastBarPointer = new PgEquilateralTriangle();
            InitialiseLastBarPointer();
        }

        /// <summary>
        /// Backing fields for plain CLR properties; unlike the bindable ones, these properties
        /// can't be targets of data binding.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _xAxisTitle;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private double _zeroValueReplacement;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Color _xAxisLabelColor = Color.Black;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Color _yAxisLabelColor = Color.Black;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Color _horizontalLineColor = Color.Red;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Color _barColor = Color.Coral;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Color _lastBarColor = Color.BlueViolet;
        private readonly PgEquilateralTriangle _lastBarPointer;

        public string XAxisTitle
        {
            get => _xAxisTitle;
            set
            {
                if (string.Equals(_xAxisTitle, value, StringComparison.Ordinal)) return;
                _xAxisTitle = value;
                OnPropertyChanged();
            }
        }

        public double ZeroValueReplacement
        {
            get => _zeroValueReplacement;
            set
            {
                if (_zeroValueReplacement == value) return;
                _zeroValueReplacement = value;
                OnPropertyChanged();
            }
        }

        public Color XAxisLabelColor
        {
            get => _xAxisLabelColor;
            set
            {
                if (_xAxisLabelColor == value) return;
                _xAxisLabelColor = value;
                OnPropertyChanged();
            }
        }

        public Color YAxisLabelColor
        {
            get => _yAxisLabelColor;
            set
            {
                if (_yAxisLabelColor == value) return;
                _yAxisLabelColor = value;
                OnPropertyChanged();
            }
        }

        public Color HorizontalLineColor
        {
            get => _horizontalLineColor;
            set
            {
                if (_horizontalLineColor == value) return;
                _horizontalLineColor = value;
                OnPropertyChanged();
            }
        }

        public Color BarColor
        {
            get => _barColor;
            set
            {
                if (_barColor == value) return;
                _barColor = value;
                OnPropertyChanged();
            }
        }

        public Color LastBarColor
        {
            get => _lastBarColor;
            set
            {
                if (_lastBarColor == value) return;
                _lastBarColor = value;
                OnPropertyChanged();
            }
        }

        public Color LastBarPointerColor
        {
            get => (Color)GetValue(LastBarPointerColorProperty);
            set
            {
                if (LastBarPointerColor == value) return;
                SetValue(LastBarPointerColorProperty, value);
                OnPropertyChanged();
            }
        }

        public bool ShowLastBarPointer
        {
            get => (bool)GetValue(ShowLastBarPointerProperty);
            set
            {
                if (ShowLastBarPointer == value) return;
                SetValue(ShowLastBarPointerProperty, value);
                OnPropertyChanged();
            }
        }

        public IEnumerable<PgBarChartEntry> ItemsSource
        {
            get => (IEnumerable<PgBarChartEntry>)GetValue(ItemsSourceProperty);
            set
            {
                // For collections that keep reference equality, reassigning the same instance
                // after mutating it does not redraw; only a new instance does.
                if (Equals(ItemsSource, value)) return;
                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Copies the current bindable values onto the triangle; called from the constructor, so it
        /// sees the defaults, and later changes reach the triangle through the change callbacks.
        /// </summary>
        private void InitialiseLastBarPointer()
        {
            _lastBarPointer.HorizontalOptions = LayoutOptions.Center;
            _lastBarPointer.IsVisible = ShowLastBarPointer;
            _lastBarPointer.FillColor = LastBarPointerColor;
            _lastBarPointer.Padding = 0;
            _lastBarPointer.Margin = 0;
        }

        /// <summary>
        /// The pointer is two thirds of the parent's width, centred horizontally, 10 units tall,
        /// with no Y constraint. Example: a parent 300 wide gives a width of 200 and x = (300 -
        /// 200) / 2 = 50.
        /// </summary>
        public void AddLastBarPointerToRelativeLayout(RelativeLayout relativeLayout)
        {
            relativeLayout.Children.Add(_lastBarPointer,
                Constraint.RelativeToParent(p => (p.Width - p.Width / 1.5) / 2),
                null,
                Constraint.RelativeToParent(p => p.Width / 1.5),
                Constraint.RelativeToParent(p => 10));
        }
        
        /// <summary>
        /// Also redraws the chart from the current ItemsSource after the visibility changes.
        /// </summary>
        public void UpdateVisibilityOfLastBarPointer(bool isVisible)
        {
            _lastBarPointer.IsVisible = isVisible;
            RedrawChart(ItemsSource);
        }

        public void UpdateColorOfLastBarPointer(Color color)
        {
            _lastBarPointer.FillColor = color;
        }

        /// <summary>
        /// The type patterns ignore any new value that isn't a bool.
        /// </summary>
        private static void ShowLastBarPointerChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is PgBarChart barChart && newValue is bool show)
            {
                barChart.UpdateVisibilityOfLastBarPointer(show);
            }
        }
        
        private static void LastBarPointerColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is PgBarChart barChart && newValue is Color color)
            {
                barChart.UpdateColorOfLastBarPointer(color);
            }
        }
        
        /// <summary>
        /// Works on the new value passed in rather than reading ItemsSource again.
        /// </summary>
        private static void ItemsSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (!(newvalue is IEnumerable<PgBarChartEntry> barChartEntries) ||
                !(bindable is PgBarChart barChart))
                return;
            
            barChart.RedrawChart(barChartEntries);
        }
    }
}
