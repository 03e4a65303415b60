// Stands in for Syncfusion's SfLinearProgressBar and SfCircularProgressBar: views that show Progress between Minimum and Maximum.
using System;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Rectangle = Xamarin.Forms.Rectangle;

namespace Syncfusion.XForms.ProgressBar
{
    public abstract class ProgressBarBase : ContentView
    {
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create(
            nameof(Minimum), typeof(double), typeof(ProgressBarBase), 0d, propertyChanged: Redraw);

        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(
            nameof(Maximum), typeof(double), typeof(ProgressBarBase), 100d, propertyChanged: Redraw);

        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(
            nameof(Progress), typeof(double), typeof(ProgressBarBase), 0d, propertyChanged: Redraw);

        public static readonly BindableProperty ProgressColorProperty = BindableProperty.Create(
            nameof(ProgressColor), typeof(Color), typeof(ProgressBarBase), Color.Default, propertyChanged: Redraw);

        public static readonly BindableProperty TrackColorProperty = BindableProperty.Create(
            nameof(TrackColor), typeof(Color), typeof(ProgressBarBase), Color.Default, propertyChanged: Redraw);

        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public double Progress
        {
            get => (double)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        public Color ProgressColor
        {
            get => (Color)GetValue(ProgressColorProperty);
            set => SetValue(ProgressColorProperty, value);
        }

        public Color TrackColor
        {
            get => (Color)GetValue(TrackColorProperty);
            set => SetValue(TrackColorProperty, value);
        }

        /// <summary>Progress as a share of the range, from 0 to 1.</summary>
        protected double Fraction =>
            Maximum > Minimum ? Math.Max(0, Math.Min(1, (Progress - Minimum) / (Maximum - Minimum))) : 0;

        /// <summary>
        /// Every property change calls Draw at once, so the bar jumps straight to the new value;
        /// Syncfusion's progress bars animate a change of Progress over their AnimationDuration,
        /// which this stub leaves out.
        /// </summary>
        protected static void Redraw(BindableObject bindable, object oldValue, object newValue) =>
            ((ProgressBarBase)bindable).Draw();

        protected abstract void Draw();
    }

    /// <summary>A track with the progress drawn over its left part.</summary>
    public class SfLinearProgressBar : ProgressBarBase
    {
        private readonly BoxView _track = new BoxView();
        private readonly BoxView _indicator = new BoxView();

        public SfLinearProgressBar()
        {
            var layout = new AbsoluteLayout();
            layout.Children.Add(_track, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
            layout.Children.Add(_indicator, new Rectangle(0, 0, 0, 1), AbsoluteLayoutFlags.All);
            Content = layout;
            Draw();
        }

        protected override void Draw()
        {
            _track.Color = TrackColor;
            _indicator.Color = ProgressColor;
            AbsoluteLayout.SetLayoutBounds(_indicator, new Rectangle(0, 0, Fraction, 1));
        }
    }

    /// <summary>
    /// A ring track and a progress arc clockwise from the top, their radii given as shares of half the view's
    /// smaller side, with Content shown in the middle.
    /// </summary>
    public class SfCircularProgressBar : ProgressBarBase
    {
        public static readonly BindableProperty TrackInnerRadiusProperty = BindableProperty.Create(
            nameof(TrackInnerRadius), typeof(double), typeof(SfCircularProgressBar), 0.7d, propertyChanged: Redraw);

        public static readonly BindableProperty TrackOuterRadiusProperty = BindableProperty.Create(
            nameof(TrackOuterRadius), typeof(double), typeof(SfCircularProgressBar), 0.8d, propertyChanged: Redraw);

        public static readonly BindableProperty IndicatorInnerRadiusProperty = BindableProperty.Create(
            nameof(IndicatorInnerRadius), typeof(double), typeof(SfCircularProgressBar), 0.7d, propertyChanged: Redraw);

        public static readonly BindableProperty IndicatorOuterRadiusProperty = BindableProperty.Create(
            nameof(IndicatorOuterRadius), typeof(double), typeof(SfCircularProgressBar), 0.8d, propertyChanged: Redraw);

        public new static readonly BindableProperty ContentProperty = BindableProperty.Create(
            nameof(Content), typeof(View), typeof(SfCircularProgressBar),
            propertyChanged: (b, o, n) => ((SfCircularProgressBar)b).ShowContent((View)o, (View)n));

        private readonly Grid _layout = new Grid();
        private readonly Path _track = new Path();
        private readonly Path _indicator = new Path();

        public SfCircularProgressBar()
        {
            _layout.Children.Add(_track);
            _layout.Children.Add(_indicator);
            base.Content = _layout;
        }

        public double TrackInnerRadius
        {
            get => (double)GetValue(TrackInnerRadiusProperty);
            set => SetValue(TrackInnerRadiusProperty, value);
        }

        public double TrackOuterRadius
        {
            get => (double)GetValue(TrackOuterRadiusProperty);
            set => SetValue(TrackOuterRadiusProperty, value);
        }

        public double IndicatorInnerRadius
        {
            get => (double)GetValue(IndicatorInnerRadiusProperty);
            set => SetValue(IndicatorInnerRadiusProperty, value);
        }

        public double IndicatorOuterRadius
        {
            get => (double)GetValue(IndicatorOuterRadiusProperty);
            set => SetValue(IndicatorOuterRadiusProperty, value);
        }

        /// <summary>The view shown in the middle of the ring.</summary>
        public new View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            Draw();
        }

        private void ShowContent(View oldContent, View newContent)
        {
            if (oldContent != null)
                _layout.Children.Remove(oldContent);
            if (newContent != null)
                _layout.Children.Add(newContent);
        }

        protected override void Draw()
        {
            var half = Math.Min(Width, Height) / 2;
            var center = new Point(Width / 2, Height / 2);
            if (half <= 0)
                return;

            _track.Stroke = new SolidColorBrush(TrackColor);
            _track.StrokeThickness = (TrackOuterRadius - TrackInnerRadius) * half;
            var trackRadius = (TrackOuterRadius + TrackInnerRadius) / 2 * half;
            _track.Data = new EllipseGeometry(center, trackRadius, trackRadius);

            _indicator.Stroke = new SolidColorBrush(ProgressColor);
            _indicator.StrokeThickness = (IndicatorOuterRadius - IndicatorInnerRadius) * half;
            var radius = (IndicatorOuterRadius + IndicatorInnerRadius) / 2 * half;
            var sweep = Fraction * 2 * Math.PI;
            if (Fraction >= 1)
            {
                _indicator.Data = new EllipseGeometry(center, radius, radius);
                return;
            }

            var start = new Point(center.X, center.Y - radius);
            var end = new Point(center.X + radius * Math.Sin(sweep), center.Y - radius * Math.Cos(sweep));
            var arc = new ArcSegment(end, new Size(radius, radius), 0, SweepDirection.Clockwise, sweep > Math.PI);
            _indicator.Data = new PathGeometry { Figures = { new PathFigure { StartPoint = start, Segments = { arc } } } };
        }
    }
}
