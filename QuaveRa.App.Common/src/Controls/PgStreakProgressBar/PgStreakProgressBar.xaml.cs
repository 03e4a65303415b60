/*
 * Draws a segmented streak bar on three stacked Skia canvases: a faint full-width track, white
 * dots at the segment boundaries, and a foreground stroke that grows from the start edge to the
 * end of the CurrentPosition-th segment. Only a change of StartLoading runs the static callback.
 * That callback checks Interval and CurrentPosition, shows or hides ParentContainer, turns on
 * drawing through ShouldDrawTheControl and repaints the track and dots. It also commits a 0-to-1
 * animation half a second later; each tick stores the fraction and repaints the foreground canvas,
 * whose handler rebuilds the shared SKPath every frame. Interval and CurrentPosition must
 * therefore be set before StartLoading changes.
 */
using System;
using System.Globalization;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Extensions = SkiaSharp.Views.Forms.Extensions;

namespace QuaveRa.App.Common.Controls.PgStreakProgressBar
{
    [System.ComponentModel.DesignTimeVisible(true)]
    public partial class PgStreakProgressBar : PgGrid
    {
        #region Members

        /// <summary>
        /// Length of the fill animation in milliseconds, passed as the length argument when the
        /// animation is committed.
        /// </summary>
        private const int AnimationDuration = 1000;
        /// <summary>
        /// Radius in pixels of each segment-boundary dot drawn by DrawDots.
        /// </summary>
        private float _dotRadius = 2f;

        /// <summary>
        /// Animation fraction from 0 to 1, written on each animation tick; DrawLineOnCanvas scales
        /// the foreground end point by it.
        /// </summary>
        private double _foregroundProgressBarProgress;

        /// <summary>
        /// Stroke width in pixels, shared by the background track paint and the foreground bar
        /// paint.
        /// </summary>
        private int _barStrokeWidth = 8;
        /// <summary>
        /// Stays false from construction until OnPropertyChanged finds valid data; every paint
        /// handler checks it and otherwise leaves its canvas cleared.
        /// </summary>
        private bool _shouldDrawTheControl;

        /// <summary>
        /// The only property registered with a changed callback, so toggling it either way reruns
        /// validation and, when the data is valid, starts the fill animation again. Setting the
        /// same value twice does nothing because the setter returns early.
        /// </summary>
        public static readonly BindableProperty StartLoadingProperty = BindableProperty.Create(nameof(StartLoading),
            typeof(bool), typeof(PgStreakProgressBar), false, BindingMode.OneWay, null, OnPropertyChanged);

        public static readonly BindableProperty StartTextProperty = BindableProperty.Create(nameof(StartText),
            typeof(string), typeof(PgStreakProgressBar), null, BindingMode.OneWay);

        public static readonly BindableProperty EndTextProperty = BindableProperty.Create(nameof(EndText),
            typeof(string), typeof(PgStreakProgressBar), null, BindingMode.OneWay);

        public static readonly BindableProperty StartSvgTintColorProperty =
            BindableProperty.Create(nameof(StartSvgTintColor), typeof(Color), typeof(PgStreakProgressBar), null,
                BindingMode.OneWay);

        public static readonly BindableProperty StartSvgFillColorProperty =
            BindableProperty.Create(nameof(StartSvgFillColor), typeof(Color), typeof(PgStreakProgressBar), null,
                BindingMode.OneWay);

        public static readonly BindableProperty EndSvgTintColorProperty =
            BindableProperty.Create(nameof(EndSvgTintColor), typeof(Color), typeof(PgStreakProgressBar), null,
                BindingMode.OneWay);

        public static readonly BindableProperty EndSvgFillColorProperty =
            BindableProperty.Create(nameof(EndSvgFillColor), typeof(Color), typeof(PgStreakProgressBar), null,
                BindingMode.OneWay);

        public static readonly BindableProperty ProgressBarColorProperty =
            BindableProperty.Create(nameof(ProgressBarColor), typeof(Color), typeof(PgStreakProgressBar), null,
                BindingMode.OneWay);

        public static readonly BindableProperty BackgroundBarColorProperty =
            BindableProperty.Create(nameof(BackgroundBarColor), typeof(Color), typeof(PgStreakProgressBar), null,
                BindingMode.OneWay);

        /// <summary>
        /// Number of segments the bar is divided into; it must be above 1 for the control to show.
        /// </summary>
        public static readonly BindableProperty IntervalProperty = BindableProperty.Create(nameof(Interval),
            typeof(int?), typeof(PgStreakProgressBar), null, BindingMode.OneWay);

        /// <summary>
        /// Number of segments to fill, from 0 up to Interval; 0 shows the track and dots with no
        /// foreground stroke.
        /// </summary>
        public static readonly BindableProperty CurrentPositionProperty = BindableProperty.Create(
            nameof(CurrentPosition),
            typeof(int?), typeof(PgStreakProgressBar), null, BindingMode.OneWay);

        #endregion


        #region Properties

        public double ForegroundProgressBarProgress
        {
            get => _foregroundProgressBarProgress;
            set
            {
                if (_foregroundProgressBarProgress == value) return;
                _foregroundProgressBarProgress = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Shared path rebuilt by the foreground paint handler on each frame: it is reset to the
        /// start point there, then extended to the current end point in DrawLineOnCanvas.
        /// </summary>
        public SKPath ForegroundProgressBarPathProgress { get; }

        public bool ShouldDrawTheControl
        {
            get => _shouldDrawTheControl;
            set
            {
                if (_shouldDrawTheControl == value) return;
                _shouldDrawTheControl = value;
                OnPropertyChanged();
            }
        }

        public string StartText
        {
            get => (string) GetValue(StartTextProperty);
            set
            {
                if (string.Equals(StartText, value, StringComparison.Ordinal)) return;
                SetValue(StartTextProperty, value);
                OnPropertyChanged();
            }
        }

        public Color StartSvgTintColor
        {
            get => (Color) GetValue(StartSvgTintColorProperty);
            set
            {
                if (StartSvgTintColor == value) return;
                SetValue(StartSvgTintColorProperty, value);
                OnPropertyChanged();
            }
        }

        public Color StartSvgFillColor
        {
            get => (Color) GetValue(StartSvgFillColorProperty);
            set
            {
                if (StartSvgFillColor == value) return;
                SetValue(StartSvgFillColorProperty, value);
                OnPropertyChanged();
            }
        }

        public Color EndSvgTintColor
        {
            get => (Color) GetValue(EndSvgTintColorProperty);
            set
            {
                if (EndSvgTintColor == value) return;
                SetValue(EndSvgTintColorProperty, value);
                OnPropertyChanged();
            }
        }

        public Color EndSvgFillColor
        {
            get => (Color) GetValue(EndSvgFillColorProperty);
            set
            {
                if (EndSvgFillColor == value) return;
                SetValue(EndSvgFillColorProperty, value);
                OnPropertyChanged();
            }
        }

        public Color ProgressBarColor
        {
            get => (Color) GetValue(ProgressBarColorProperty);
            set
            {
                if (ProgressBarColor == value) return;
                SetValue(ProgressBarColorProperty, value);
                OnPropertyChanged();
            }
        }

        public Color BackgroundBarColor
        {
            get => (Color) GetValue(BackgroundBarColorProperty);
            set
            {
                if (BackgroundBarColor == value) return;
                SetValue(BackgroundBarColorProperty, value);
                OnPropertyChanged();
            }
        }

        public string EndText
        {
            get => (string) GetValue(EndTextProperty);
            set
            {
                if (string.Equals(EndText, value, StringComparison.Ordinal)) return;
                SetValue(EndTextProperty, value);
                OnPropertyChanged();
            }
        }

        public int? Interval
        {
            get => (int?) GetValue(IntervalProperty);
            set
            {
                if (Equals(Interval, value)) return;
                SetValue(IntervalProperty, value);
                OnPropertyChanged();
            }
        }

        public int? CurrentPosition
        {
            get => (int?) GetValue(CurrentPositionProperty);
            set
            {
                if (Equals(CurrentPosition, value)) return;
                SetValue(CurrentPositionProperty, value);
                OnPropertyChanged();
            }
        }

        public bool StartLoading
        {
            get => (bool) GetValue(StartLoadingProperty);
            set
            {
                if (StartLoading == value) return;
                SetValue(StartLoadingProperty, value);
                OnPropertyChanged();
            }
        }

        #endregion

        #region Ctors

        public PgStreakProgressBar()
        {
            InitializeComponent();

            // With drawing off, the canvases stay empty until StartLoading changes while the data
            // is valid.
            ShouldDrawTheControl = false;
            ForegroundProgressBarPathProgress = new SKPath();
            ForegroundProgressBarPathProgress.MoveTo(0, 0);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Draws one of the two bars at vertical centre. The foreground branch relies on the caller
        /// having already reset ForegroundProgressBarPathProgress to its start point, and it draws
        /// only when CurrentPosition is above 0.
        /// </summary>
        private void DrawLineOnCanvas(SKPaintSurfaceEventArgs skPaintSurfaceEventArgs, LineTypes lineType,
            SKPaint skPaint)
        {
            var info = skPaintSurfaceEventArgs.Info;
            var surface = skPaintSurfaceEventArgs.Surface;
            var canvas = surface.Canvas;

            switch (lineType)
            {
                case LineTypes.BackgroundLine:
                    canvas.DrawLine(0, info.Height / 2, info.Width, info.Height / 2, skPaint);
                    break;
                case LineTypes.ForegroundLine:
                    if (CurrentPosition > 0)
                    {
                        var width = info.Width;
                        // Interval is int?, so this is lifted integer division that yields int?
                        // and truncates; for example, width 302 and Interval 5 give 60.
                        var barWidth = width / Interval;
                        // Target end x before scaling: for width 300, Interval 5 and
                        // CurrentPosition 3 this is 60 * 3 + 2 = 182.
                        var position = barWidth * CurrentPosition + 2;

                        // Rounded animation fraction. With the 182 above, 0.5 gives x 91 and 1
                        // gives 182. Under a right-to-left UI culture the result is 300 - 182 =
                        // 118, so the bar grows leftwards from the right edge.
                        var percentage = Math.Round(ForegroundProgressBarProgress, 3);
                        float x = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft
                            ? (float) (info.Width - position * percentage)
                            : (float) (position * percentage);

                        // Extends the path from the start point set in
                        // CanvasViewForegroundBarOnPaintSurface to the scaled end point.
                        ForegroundProgressBarPathProgress.LineTo(x, info.Height * .5f);
                        canvas.DrawPath(ForegroundProgressBarPathProgress, skPaint);
                    }

                    break;
            }
        }

        /// <summary>
        /// Paints the full-width track in BackgroundBarColor with its alpha forced to 0.2,
        /// converted to an SKColor through its hex string.
        /// </summary>
        private void CanvasViewBar_OnPaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            var skPaint = new SKPaint {Style = SKPaintStyle.Stroke};
            var color = BackgroundBarColor;
            color = Color.FromRgba(color.R, color.G, color.B, 0.2);
            skPaint.Color = SKColor.Parse(color.ToHex());
            skPaint.StrokeWidth = _barStrokeWidth;

            var surface = e.Surface;
            var canvas = surface.Canvas;
            canvas.Clear();

            if (ShouldDrawTheControl)
                DrawLineOnCanvas(e, LineTypes.BackgroundLine, skPaint);
        }

        /// <summary>
        /// Repaints the boundary dots; clearing first means the canvas ends up blank whenever
        /// drawing is off.
        /// </summary>
        private void CanvasViewDots_OnPaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            e.Surface.Canvas.Clear();

            if (ShouldDrawTheControl)
            {
                DrawDots(e);
            }
        }

        /// <summary>
        /// Runs on every animation tick, because each tick invalidates this canvas. The paint uses
        /// round caps, so both ends of the stroke are rounded.
        /// </summary>
        private void CanvasViewForegroundBarOnPaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            var skPaint = new SKPaint
            {
                Style = SKPaintStyle.Stroke,
                Color = ProgressBarColor.ToSKColor(),
                StrokeWidth = _barStrokeWidth,
                FilterQuality = SKFilterQuality.High,
                StrokeCap = SKStrokeCap.Round
            };

            if (ShouldDrawTheControl)
            {
                // Restarts the path from the start edge at mid height on each frame, so the stroke
                // reflects only the current animation fraction instead of piling up earlier
                // points.
                ForegroundProgressBarPathProgress.Reset();
                ForegroundProgressBarPathProgress.MoveTo(
                    CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? e.Info.Width : 0, e.Info.Height * .5f);
                e.Surface.Canvas.DrawPath(ForegroundProgressBarPathProgress, skPaint);

                e.Surface.Canvas.Clear();
                DrawLineOnCanvas(e, LineTypes.ForegroundLine, skPaint);
            }
        }

        /// <summary>
        /// Draws Interval - 1 white dots at multiples of width / Interval along mid height, marking
        /// the inner segment boundaries. For example, width 300 and Interval 5 place dots at x 60,
        /// 120, 180 and 240. With Interval 2 no dot is drawn, because of the check below.
        /// </summary>
        private void DrawDots(SKPaintSurfaceEventArgs skPaintSurfaceEventArgs)
        {
            var info = skPaintSurfaceEventArgs.Info;
            var surface = skPaintSurfaceEventArgs.Surface;
            var canvas = surface.Canvas;

            var width = info.Width;
            // Integer division, so any remainder of the width is left over after the last gap.
            var gapWidth = (width / Interval).Value;
            var posX = gapWidth;
            var fillPaint = new SKPaint {IsAntialias = true, Style = SKPaintStyle.Fill, Color = SKColors.White};

            if (Interval > 2)
                for (var i = 0; i < Interval - 1; i++)
                {
                    var dot = new SKPoint(posX, info.Height / 2);
                    canvas.DrawCircle(dot, _dotRadius, fillPaint);

                    posX += gapWidth;
                }
        }

        /// <summary>
        /// Accepts a non-null Interval above 1 and a non-null CurrentPosition from 0 through
        /// Interval inclusive. For example, Interval 5 allows CurrentPosition 0 to 5, while
        /// Interval 1 or CurrentPosition 6 is rejected.
        /// </summary>
        private static bool IsDataValid(PgStreakProgressBar view)
        {
            var result = view.Interval != null && view.CurrentPosition != null &&
                         view.Interval > 1 && view.CurrentPosition >= 0 && view.CurrentPosition <= view.Interval;
            return result;
        }

        /// <summary>
        /// Changed callback for StartLoading; it ignores the old and new values and acts only on
        /// the current Interval and CurrentPosition.
        /// </summary>
        private static void OnPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (PgStreakProgressBar) bindable;
            if (IsDataValid(view))
            {
                view.ShouldDrawTheControl = true;
                view.ParentContainer.IsVisible = true;
                // The animation's callback receives values from 0 to 1 and drives the foreground
                // repaint through ForegroundProgressBarProgress.
                var animation = new Animation(progress =>
                {
                    view.ForegroundProgressBarProgress = progress;
                    view.CanvasViewForegroundBar.InvalidateSurface();
                }, .0, 1);

                // Starts the animation after half a second; returning false from the timer
                // callback makes the timer fire only once.
                Device.StartTimer(TimeSpan.FromSeconds(.5), () =>
                {
                    // The animation is committed under the name FillPercentage, with the
                    // foreground canvas as its owner, and runs for AnimationDuration milliseconds.
                    animation.Commit(view.CanvasViewForegroundBar, "FillPercentage",
                        length: AnimationDuration,
                        finished: (d, b) => { animation = null; });

                    return false;
                });
                // The track and dots do not animate, so one repaint each is enough once drawing is
                // on.
                view.CanvasViewDots.InvalidateSurface();
                view.CanvasViewBar.InvalidateSurface();
            }
            else
            {
                // Invalid data hides the whole control, and ShouldDrawTheControl keeps whatever
                // value it had.
                view.ParentContainer.IsVisible = false;
            }
        }
    }

    #endregion
}
