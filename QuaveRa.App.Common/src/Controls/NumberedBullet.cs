/*
 * Draws a filled circle with an integer centred inside it on a SkiaSharp canvas view, which serves
 * as the control's content. A change to any of the four bindable properties (number, scale
 * percentage, circle colour, text colour) calls RedrawCanvas. That invalidates the surface, and
 * the paint handler then redraws everything from the current values. The number is sized by
 * measuring it at the paint's current text size, scaling so its measured bounds fit a square
 * inside the circle, and measuring again to centre it.
 */
using System.ComponentModel;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class NumberedBullet : PgSkiaSharpCustomFontControl
    {
        /// <summary>
        /// Created with the control and set as Content in the constructor; RedrawCanvas reaches it
        /// through the instance to request a repaint.
        /// </summary>
        private readonly SKCanvasView _canvasView = new SKCanvasView();

        public NumberedBullet()
        {
            Content = _canvasView;
            _canvasView.PaintSurface += CanvasViewOnPaintSurface;
        }

        private void CanvasViewOnPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            var info = args.Info;
            var surface = args.Surface;
            var canvas = surface.Canvas;

            // Clears to transparent, so the previous frame does not show around the circle.
            canvas.Clear();

            var fillPaint = new SKPaint
            {
                IsAntialias = true,
                Style = SKPaintStyle.Fill,
                StrokeWidth = 1.0f,
                Color = ShapeBackgroundColor.ToSKColor()
            };

            var textPaint = new SKPaint
            {
                IsAntialias = true,
                Color = TextColor.ToSKColor()
            };

            // Runs before any measuring, because the bounds used for scaling below are taken from
            // this paint.
            SetTextFont(ref textPaint);

            var circleCenter = new SKPoint(info.Width / 2f, info.Height / 2f);
            // Integer division on pixel sizes: a 101 by 80 surface gives a radius of 40.
            var radius = System.Math.Min(info.Width, info.Height) / 2;
            canvas.DrawCircle(circleCenter, radius, fillPaint);

            // With the default 70 percent and radius 40, the number must fit a square with
            // half-side 28, so 56 pixels each way.
            var scaledRadius = radius * (NumberScalePercentage / 100f);
            var text = Number.ToString();

            var textBounds = new SKRect(
                circleCenter.X - scaledRadius,
                circleCenter.Y - scaledRadius,
                circleCenter.X + scaledRadius,
                circleCenter.Y + scaledRadius);

            var bounds = new SKRect();
            textPaint.MeasureText(text, ref bounds);
            
            // Each ratio is how far the text could grow along one axis, and the smaller one keeps
            // it inside the square on both. Example: bounds of 20 by 28 against 56 give 2.8 and
            // 2.0, so the text size doubles.
            var xRatio = textBounds.Width / bounds.Width;
            var yRatio = textBounds.Height / bounds.Height;
            var width = textPaint.MeasureText(text);

            textPaint.TextSize *= System.Math.Min(xRatio, yRatio);

            bounds = new SKRect();
            // Measured again at the new size, because centring needs the scaled bounds' actual
            // offsets.
            textPaint.MeasureText(text, ref bounds);

            // DrawText takes a baseline origin, so subtracting the bounds' midpoint puts the
            // centre of the drawn glyphs, not the origin, at the surface centre.
            var x = info.Width / 2f - bounds.MidX;
            var y = info.Height / 2f - bounds.MidY;
            canvas.DrawText(text, x, y, textPaint);
        }

        #region Bindable Properties


        /// <summary>
        /// All four bindable properties register RedrawCanvas as their change callback, so any
        /// change repaints the surface.
        /// </summary>
        public static readonly BindableProperty NumberProperty = BindableProperty.Create(
            nameof(Number),
            typeof(int),
            typeof(NumberedBullet),
            defaultValue: 1,
            propertyChanged: RedrawCanvas
        );

        /// <summary>
        /// Percentage of the radius used as the half-side of the square the number is fitted into.
        /// </summary>
        public static readonly BindableProperty NumberScalePercentageProperty = BindableProperty.Create(
            nameof(NumberScalePercentage),
            typeof(int),
            typeof(NumberedBullet),
            defaultValue: 70,
            propertyChanged: RedrawCanvas
        );

        public static readonly BindableProperty ShapeBackgroundColorProperty = BindableProperty.Create(
            nameof(ShapeBackgroundColor),
            typeof(Color),
            typeof(NumberedBullet),
            defaultValue: Color.Black,
            propertyChanged: RedrawCanvas
        );

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor),
            typeof(Color),
            typeof(NumberedBullet),
            defaultValue: Color.White,
            propertyChanged: RedrawCanvas
        );

        #endregion


        #region Property Accessors

        public int Number
        {
            get => (int) GetValue(NumberProperty);
            set
            {
                if (Number == value) return;
                SetValue(NumberProperty, value);
                OnPropertyChanged();
            }
        }

        public int NumberScalePercentage
        {
            get => (int) GetValue(NumberScalePercentageProperty);
            set
            {
                if (NumberScalePercentage == value) return;
                SetValue(NumberScalePercentageProperty, value);
                OnPropertyChanged();
            }
        }

        public Color ShapeBackgroundColor
        {
            get => (Color) GetValue(ShapeBackgroundColorProperty);
            set
            {
                if (ShapeBackgroundColor == value) return;
                SetValue(ShapeBackgroundColorProperty, value);
                OnPropertyChanged();
            }
        }

        public Color TextColor
        {
            get => (Color) GetValue(TextColorProperty);
            set
            {
                if (TextColor == value) return;
                SetValue(TextColorProperty, value);
                OnPropertyChanged();
            }
        }

        #endregion

        #region Private Methods

        private static void RedrawCanvas(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = bindable as NumberedBullet;
            // The cast yields null for any other bindable type, and the conditional call then does
            // nothing.
            control?._canvasView.InvalidateSurface();
        }

        #endregion
    }
}
