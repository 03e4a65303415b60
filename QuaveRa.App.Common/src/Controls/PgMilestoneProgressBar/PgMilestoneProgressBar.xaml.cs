/*
 * A Xamarin.Forms control that draws a horizontal progress bar on two SkiaSharp canvases: a faint
 * full-width track and a foreground line that grows as an animation runs. Every bindable text and
 * color property reports changes to one static callback. When both StartText and EndText are
 * non-empty, that callback shows the container, turns drawing on and repaints the track. Half a
 * second later it runs a one-second animation that raises ForegroundProgressBarProgress from 0 to
 * 1 and repaints the foreground canvas at each step. Each foreground paint rebuilds one shared
 * path from the start edge to the current progress, mirrored for right-to-left UI cultures.
 */
using QuaveRa.App.Common.Controls.PgStreakProgressBar;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp.Views.Forms;
using SkiaSharp;

namespace QuaveRa.App.Common.Controls.PgMilestoneProgressBar
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PgMilestoneProgressBar : PgGrid
	{
		/// <summary>
		/// Length in milliseconds handed to Animation.Commit, so the fill lasts one second once the
		/// half-second timer has fired.
		/// </summary>
		private const int AnimationDuration = 1000;
		/// <summary>
		/// Stroke width in pixels for both bars; the foreground's round cap extends each end by
		/// half of it.
		/// </summary>
		private const int BarStrokeWidth = 8; 

		/// <summary>
		/// Every property below uses the same OnPropertyChanged callback, so changing any text or
		/// color re-checks both texts and, if valid, restarts the fill; only MidSvgStrokeColor
		/// defaults to OneWay binding.
		/// </summary>
		public static readonly BindableProperty StartTextProperty = BindableProperty.Create(nameof(StartText), typeof(string), typeof(PgMilestoneProgressBar), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
		public static readonly BindableProperty EndTextProperty = BindableProperty.Create(nameof(EndText), typeof(string), typeof(PgMilestoneProgressBar), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
		public static readonly BindableProperty StartSvgTintColorProperty = BindableProperty.Create(nameof(StartSvgTintColor), typeof(Color), typeof(PgMilestoneProgressBar), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
		public static readonly BindableProperty StartSvgFillColorProperty = BindableProperty.Create(nameof(StartSvgFillColor), typeof(Color), typeof(PgMilestoneProgressBar), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
		public static readonly BindableProperty MidSvgStrokeColorProperty = BindableProperty.Create(nameof(MidSvgStrokeColor), typeof(Color), typeof(PgMilestoneProgressBar), defaultValue: null, defaultBindingMode: BindingMode.OneWay, propertyChanged: OnPropertyChanged);
		public static readonly BindableProperty MidSvgTintColorProperty = BindableProperty.Create(nameof(MidSvgTintColor), typeof(Color), typeof(PgMilestoneProgressBar), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
        public static readonly BindableProperty MidSvgFillColorProperty = BindableProperty.Create(nameof(MidSvgFillColor), typeof(Color), typeof(PgMilestoneProgressBar), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
		public static readonly BindableProperty EndSvgTintColorProperty = BindableProperty.Create(nameof(EndSvgTintColor), typeof(Color), typeof(PgMilestoneProgressBar), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
		public static readonly BindableProperty EndSvgFillColorProperty = BindableProperty.Create(nameof(EndSvgFillColor), typeof(Color), typeof(PgMilestoneProgressBar), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
		public static readonly BindableProperty ForegroundProgressBarColorProperty = BindableProperty.Create(nameof(ForegroundProgressBarColor), typeof(Color), typeof(PgMilestoneProgressBar), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
		public static readonly BindableProperty BackgroundBarColorProperty = BindableProperty.Create(nameof(BackgroundBarColor), typeof(Color), typeof(PgMilestoneProgressBar), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnPropertyChanged);
		/// <summary>
		/// Read by both paint handlers: while false the track canvas stays cleared and the
		/// foreground path holds only its start point, so no line is drawn.
		/// </summary>
		public bool ShouldDrawTheControl 
		{ 
			get => shouldDrawTheControl;
			set
            {
				if (shouldDrawTheControl == value)
					return;

				shouldDrawTheControl = value;
				OnPropertyChanged(nameof(ShouldDrawTheControl));
            }
		}

		/// <summary>
		/// Fraction from 0 to 1 written by the animation callback; DrawLineOnCanvas rounds it to
		/// three decimals and scales it by the canvas width.
		/// </summary>
		public double ForegroundProgressBarProgress
		{
			get => foregroundProgressBarProgress;
			set
            {
				if (foregroundProgressBarProgress == value)
					return;

				foregroundProgressBarProgress = value;
				OnPropertyChanged(nameof(ForegroundProgressBarProgress));
			}
		}

		/// <summary>
		/// One path reused by every foreground paint; it is created only in the constructor and
		/// reset at the start of each paint.
		/// </summary>
		public SKPath ForegroundProgressBarPathProgress { get; }
		public string StartText 
		{ 
			get => (string)GetValue(StartTextProperty); 
			set
			{
				// An ordinal-equal value returns early, so SetValue and its change callback (which
				// would restart the animation) are skipped.
				if (string.Equals(StartText, value, StringComparison.Ordinal))
					return;

				SetValue(StartTextProperty, value);
				OnPropertyChanged(nameof(StartText));
			}
		}

		public Color StartSvgTintColor
		{
			get => (Color)GetValue(StartSvgTintColorProperty);
			set
			{
				// Color equality compares components, so assigning the same color does not raise
				// the change callback.
				if (StartSvgTintColor == value)
					return;

				SetValue(StartSvgTintColorProperty, value);
				OnPropertyChanged(nameof(StartSvgTintColor));
			}
		}

		public Color StartSvgFillColor
		{
			get => (Color)GetValue(StartSvgFillColorProperty);
			set
			{
				if (StartSvgFillColor == value)
					return;

				SetValue(StartSvgFillColorProperty, value);
				OnPropertyChanged(nameof(StartSvgFillColor));
			}
		}

		public Color MidSvgTintColor
		{
			get => (Color)GetValue(MidSvgTintColorProperty);
			set
			{
				if (MidSvgTintColor == value)
					return;

				SetValue(MidSvgTintColorProperty, value);
				OnPropertyChanged(nameof(MidSvgTintColor));
			}
		}
        public Color MidSvgFillColor
        {
            get => (Color)GetValue(MidSvgFillColorProperty);
            set
            {
				if (MidSvgFillColor == value)
					return;

				SetValue(MidSvgFillColorProperty, value);
                OnPropertyChanged(nameof(MidSvgFillColor));
            }
        }

        public Color MidSvgStrokeColor
        {
            get => (Color)GetValue(MidSvgStrokeColorProperty);
            set
            {
				if (MidSvgStrokeColor == value)
					return;

            	SetValue(MidSvgStrokeColorProperty, value);
                OnPropertyChanged(nameof(MidSvgStrokeColor));
            }
        }

        public Color EndSvgTintColor
		{
			get => (Color)GetValue(EndSvgTintColorProperty);
			set
			{
				if (EndSvgTintColor == value)
					return;

				SetValue(EndSvgTintColorProperty, value);
				OnPropertyChanged(nameof(EndSvgTintColor));
			}
		}
		public Color EndSvgFillColor
		{
			get => (Color)GetValue(EndSvgFillColorProperty);
			set
			{
				if (EndSvgFillColor == value)
					return;

				SetValue(EndSvgFillColorProperty, value);
				OnPropertyChanged(nameof(EndSvgFillColor));
			}
		}
		public Color ForegroundProgressBarColor
		{
			get => (Color)GetValue(ForegroundProgressBarColorProperty);
			set
			{
				if (ForegroundProgressBarColor == value)
					return;

				SetValue(ForegroundProgressBarColorProperty, value);
				OnPropertyChanged(nameof(ForegroundProgressBarColor));
			}
		}

		public Color BackgroundBarColor
		{
			get => (Color)GetValue(BackgroundBarColorProperty);
			set
			{
				if (BackgroundBarColor == value)
					return;

				SetValue(BackgroundBarColorProperty, value);
				OnPropertyChanged(nameof(BackgroundBarColor));
			}
		}
		public string EndText 
		{ 
			get => (string)GetValue(EndTextProperty); 
			set
			{
				if (string.Equals(EndText, value, StringComparison.Ordinal))
					return;
									
				SetValue(EndTextProperty, value);
				OnPropertyChanged(nameof(EndText));
			}
		}

		public PgMilestoneProgressBar()
		{
			InitializeComponent();
			// Drawing starts off; only a valid text pair in OnPropertyChanged turns it on.
			ShouldDrawTheControl = false;
			ForegroundProgressBarPathProgress = new SKPath();
		}
		private double foregroundProgressBarProgress;
		private bool shouldDrawTheControl;
		/// <summary>
		/// The background case strokes a full-width line at mid-height and returns; the foreground
		/// case appends one LineTo to the path the caller has already started, then strokes it; any
		/// other value draws nothing.
		/// </summary>
		private void DrawLineOnCanvas(SKPaintSurfaceEventArgs skPaintSurfaceEventArgs, LineTypes lineType, SKPaint skPaint)
		{
			var skImageInfo = skPaintSurfaceEventArgs.Info;
			var skSurface = skPaintSurfaceEventArgs.Surface;
			var skCanvas = skSurface.Canvas;

			switch (lineType)
			{
				case LineTypes.BackgroundLine:
					skCanvas.DrawLine(0, skImageInfo.Height/2, skImageInfo.Width, skImageInfo.Height/2, skPaint);
					return;
				case LineTypes.ForegroundLine:
					break;
				default:
					return;
			}

			var progressBarWidth = skImageInfo.Width;

			var foregroundProgress = Math.Round(ForegroundProgressBarProgress, 3);

			// Despite its name this is an x coordinate in pixels: with width 400 and progress
			// 0.6667, rounding gives 0.667 and x = 266.8, or 400 - 266.8 = 133.2 for a
			// right-to-left culture, where the line grows leftward from the right edge.
			var progressPercentage = (float)(CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? skImageInfo.Width - progressBarWidth * foregroundProgress : progressBarWidth * foregroundProgress);

			ForegroundProgressBarPathProgress.LineTo(progressPercentage, (float)(skImageInfo.Height * .5));
			skCanvas.DrawPath(ForegroundProgressBarPathProgress, skPaint);
		}

		private void CanvasViewBackgroundProgressBar_OnPaintSurface(object sender, SKPaintSurfaceEventArgs e)
		{
			// A new paint is built on every paint event; it keeps the RGB of BackgroundBarColor
			// but forces alpha to 0.2, converting through a hex string into an SKColor.
			var backgroundBarPaint = new SKPaint
			{
				Style = SKPaintStyle.Stroke,
				Color = SKColor.Parse(Color.FromRgba(BackgroundBarColor.R, BackgroundBarColor.G, BackgroundBarColor.B, 0.2f).ToHex()),
				FilterQuality = SKFilterQuality.High,
				StrokeWidth = BarStrokeWidth
			};
			
			// Clearing happens before the flag check, so a control with drawing off shows an empty
			// track canvas.
			e.Surface.Canvas.Clear();

			if (ShouldDrawTheControl)
				DrawLineOnCanvas(e, LineTypes.BackgroundLine, backgroundBarPaint);
		}

		private void CanvasViewForegroundProgressBar_OnPaintSurface(object sender, SKPaintSurfaceEventArgs e)
		{
			var foregroundBarPaint = new SKPaint
			{
				Style = SKPaintStyle.Stroke,
				FilterQuality = SKFilterQuality.High,
				Color = ForegroundProgressBarColor.ToSKColor(),
				StrokeWidth = BarStrokeWidth,
				StrokeCap = SKStrokeCap.Round
			};
			// The path object is kept across paints but emptied at the start of each. It then gets a
			// MoveTo to the start edge (the right edge for right-to-left cultures, otherwise the left)
			// at mid-height and is stroked before the LineTo for the current progress is appended.
			ForegroundProgressBarPathProgress.Reset();
			ForegroundProgressBarPathProgress.MoveTo(CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? e.Info.Width : 0, (float)(e.Info.Height / 2));

			e.Surface.Canvas.DrawPath(ForegroundProgressBarPathProgress, foregroundBarPaint);
			// Without this step the path holds only the MoveTo point, so the stroke above produces
			// no visible line.
			if (ShouldDrawTheControl)
				DrawLineOnCanvas(e, LineTypes.ForegroundLine, foregroundBarPaint);
        }

		/// <summary>
		/// Both texts must be non-null and non-empty; whitespace-only text still counts as valid.
		/// </summary>
		private static bool IsDataValid(PgMilestoneProgressBar view)
		{
			return !string.IsNullOrEmpty(view.EndText) && !string.IsNullOrEmpty(view.StartText);
		}

		/// <summary>
		/// Runs for any of the bindable properties; the old and new values are ignored and only the
		/// current texts decide the outcome.
		/// </summary>
		private static void OnPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			var view = (PgMilestoneProgressBar)bindable;

			if(IsDataValid(view))
            {
				view.ShouldDrawTheControl = true;
				// The invalid branch only hides this container; ShouldDrawTheControl keeps
				// whatever value it already had.
				view.MilestoneProgressBarParentContainer.IsVisible = true;
				// Each valid change builds a fresh animation whose callback stores the progress
				// and invalidates the foreground canvas, so the paint handler redraws at the new
				// position.
				var animation = new Animation((progress) =>
				{
					view.ForegroundProgressBarProgress = progress;
					view.CanvasViewForegroundProgressBar.InvalidateSurface();
				}, 0, 1);

				// Returning false makes the timer fire once, delaying the fill by half a second
				// after the track is shown.
				Device.StartTimer(TimeSpan.FromSeconds(0.5), () =>
				{
					// The animation is committed against the foreground canvas under the name
					// "FillPercentage", and it runs from 0 to 1 each time it is committed.
					animation.Commit(view.CanvasViewForegroundProgressBar, "FillPercentage", length: AnimationDuration, easing: null, finished: (l, c) => {
						// The finished callback only clears the captured local reference.
						animation = null;
					});
					return false;
				});
				// The track is repainted right away, while the fill waits for the timer, so the
				// faint bar appears before the foreground starts growing.
				view.CanvasViewBackgroundProgressBar.InvalidateSurface();
			}
			else
            {
				view.MilestoneProgressBarParentContainer.IsVisible = false;
			}
		}
	}
}
