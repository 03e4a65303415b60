/*
 * Draws a horizontal bar on a SkiaSharp canvas and shows or hides its container depending on
 * whether both start and end text are set. Every bindable property sends its changes to the static
 * OnPropertyChanged callback, which checks IsDataValid. When the data is valid, the callback arms
 * ShouldDrawTheControl, makes ParentContainer visible and invalidates CanvasViewBar, which leads
 * to CanvasViewBar_OnPaintSurface. ShouldDrawTheControl is the state shared by the callback and
 * the paint handler, and the constructor starts it false, so nothing is drawn before the first
 * valid property change.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Common.Controls.PgPreliminaryStreakBar
{
    public partial class PgPreliminaryStreakBar : PgGrid
    {
        #region Fields
        /// <summary>
        /// Stroke width, in canvas pixels, of the bar. The stroke straddles the middle row, so a
        /// width of 8 covers 4 pixels above that row and 4 below.
        /// </summary>
        private readonly int _barStrokeWidth = 8;
        #endregion

        #region Xaml Variables
        private bool _shouldDrawTheControl;
        #endregion

        #region Xaml Properties
        /// <summary>
        /// This is a plain field wrapper, not a bindable property, so setting it never runs the
        /// static callback. It raises PropertyChanged only when the value actually differs.
        /// </summary>
        public bool ShouldDrawTheControl { get => _shouldDrawTheControl;
            set
            {
                if (_shouldDrawTheControl == value) return;
                _shouldDrawTheControl = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Bindable Properties
        /// <summary>
        /// Together with EndText, this decides visibility: a null or empty value makes the shared
        /// callback hide ParentContainer.
        /// </summary>
        public static readonly BindableProperty StartTextProperty =
            BindableProperty.Create(nameof(StartText), typeof(string), typeof(PgPreliminaryStreakBar),
                default(string), BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
        public string StartText
        {
            get => (string)GetValue(StartTextProperty);
            set
            {
                // The equality guard makes the explicit OnPropertyChanged() raise a notification
                // under the CLR property name only for a real change.
                if (string.Equals(StartText, value)) return;
                SetValue(StartTextProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A change re-runs the validity check, but IsDataValid ignores this text, so an empty
        /// NextPeriodText alone never hides the bar.
        /// </summary>
        public static readonly BindableProperty NextPeriodTextProperty =
            BindableProperty.Create(nameof(NextPeriodText), typeof(string), typeof(PgPreliminaryStreakBar),
                default(string), BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
        public string NextPeriodText
        {
            get => (string)GetValue(NextPeriodTextProperty);
            set
            {
                if (string.Equals(NextPeriodText, value)) return;
                SetValue(NextPeriodTextProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty EndTextProperty =
            BindableProperty.Create(nameof(EndText), typeof(string), typeof(PgPreliminaryStreakBar),
                default(string), BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
        public string EndText
        {
            get => (string)GetValue(EndTextProperty);
            set
            {
                if (string.Equals(EndText, value)) return;
                SetValue(EndTextProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Here this colour and the other SVG colours only trigger the shared callback, so changing
        /// one repaints the bar when start and end text are both set.
        /// </summary>
        public static readonly BindableProperty StartSvgTintColorProperty =
            BindableProperty.Create(nameof(StartSvgTintColor), typeof(Color), typeof(PgPreliminaryStreakBar),
                null, BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
        public Color StartSvgTintColor
        {
            get => (Color)GetValue(StartSvgTintColorProperty);
            set
            {
                if (StartSvgTintColor == value) return;
                SetValue(StartSvgTintColorProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty StartSvgFillColorProperty =
            BindableProperty.Create(nameof(StartSvgFillColor), typeof(Color), typeof(PgPreliminaryStreakBar),
                null, BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
        public Color StartSvgFillColor
        {
            get => (Color)GetValue(StartSvgFillColorProperty);
            set
            {
                if (StartSvgFillColor == value) return;
                SetValue(StartSvgFillColorProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty EndSvgTintColorProperty =
            BindableProperty.Create(nameof(EndSvgTintColor), typeof(Color), typeof(PgPreliminaryStreakBar),
                null, BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
        public Color EndSvgTintColor
        {
            get => (Color)GetValue(EndSvgTintColorProperty);
            set
            {
                if (EndSvgTintColor == value) return;
                SetValue(EndSvgTintColorProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty EndSvgFillColorProperty =
            BindableProperty.Create(nameof(EndSvgFillColor), typeof(Color), typeof(PgPreliminaryStreakBar),
                null, BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
        public Color EndSvgFillColor
        {
            get => (Color)GetValue(EndSvgFillColorProperty);
            set
            {
                if (EndSvgFillColor == value) return;
                SetValue(EndSvgFillColorProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only the RGB channels reach the canvas, because the paint handler replaces alpha with
        /// 0.2; for example, opaque red becomes a line that is 20% opaque.
        /// </summary>
        public static readonly BindableProperty BackgroundBarColorProperty =
            BindableProperty.Create(nameof(BackgroundBarColor), typeof(Color), typeof(PgPreliminaryStreakBar),
                null, BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
        public Color BackgroundBarColor
        {
            get => (Color)GetValue(BackgroundBarColorProperty);
            set
            {
                if (BackgroundBarColor == value) return;
                SetValue(BackgroundBarColorProperty, value);
                OnPropertyChanged();
            }
        }

        #endregion
        public PgPreliminaryStreakBar()
        {
            // This must run before anything else, since it sets up CanvasViewBar and
            // ParentContainer, which the callback and the paint handler dereference.
            InitializeComponent();
            ShouldDrawTheControl = false;
        }

        #region Draw Methods
        private void DrawLineOnCanvas(SkiaSharp.Views.Forms.SKPaintSurfaceEventArgs skPaintSurfaceEventArgs, SkiaSharp.SKPaint skPaint)
        {
            SkiaSharp.SKImageInfo info = skPaintSurfaceEventArgs.Info;
            SkiaSharp.SKSurface surface = skPaintSurfaceEventArgs.Surface;
            SkiaSharp.SKCanvas canvas = surface.Canvas;
            // Integer division of the pixel height puts the line on a whole row; for a 300x41
            // surface the line runs from (0,20) to (300,20).
            canvas.DrawLine(0, info.Height/2, info.Width, info.Height/2, skPaint);
        }
        #endregion

        /// <summary>
        /// Each paint first clears the canvas, then draws the line only if a property change armed
        /// ShouldDrawTheControl, and keeps it armed afterwards while the data stays valid. So a
        /// repaint not preceded by a property change, such as a resize or a later system
        /// invalidation, still draws the bar.
        /// </summary>
        private void CanvasViewBar_OnPaintSurface(object sender, SkiaSharp.Views.Forms.SKPaintSurfaceEventArgs e)
        {
            SkiaSharp.SKPaint outline = new SkiaSharp.SKPaint
            {
                Style = SkiaSharp.SKPaintStyle.Stroke,
                Color = SkiaSharp.SKColor.Parse(Color.FromRgba(BackgroundBarColor.R, BackgroundBarColor.G, BackgroundBarColor.B, 0.2f).ToHex()),
                StrokeWidth = _barStrokeWidth,
            };

            // Clearing before the check means a paint while disarmed leaves an empty surface
            // instead of a stale line.
            e.Surface.Canvas.Clear();

            if (ShouldDrawTheControl)
            {
                DrawLineOnCanvas(e, outline);
                // Stay armed after drawing while the data is valid, so later repaints draw again.
                ShouldDrawTheControl = IsDataValid(this);
            }
        }

        private static bool IsDataValid(PgPreliminaryStreakBar view)
        {
            // A whitespace-only string still counts as valid, because only null and empty strings
            // are rejected.
            return (!string.IsNullOrEmpty(view.EndText) && !string.IsNullOrEmpty(view.StartText));
        }

        private static void OnPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            PgPreliminaryStreakBar control = (PgPreliminaryStreakBar)bindable;
            // When the data is invalid, only the container is hidden and the flag is left as it
            // was; the flag is reset only when a later drawing paint rechecks IsDataValid.
            if (IsDataValid(control))
            {
                control.ShouldDrawTheControl = true;
                control.ParentContainer.IsVisible = true;
                // This requests a repaint, so CanvasViewBar_OnPaintSurface sees the freshly armed
                // flag and draws the line.
                control.CanvasViewBar.InvalidateSurface();
            }
            else
            {
                control.ParentContainer.IsVisible = false;
            }
        }
    }
}
