/*
 * Draws one line of text on a SkiaSharp canvas, scaled to fit the canvas, in two passes driven by
 * the paint event. In the first pass the paint handler measures the text, derives a font size and
 * a clamped height, then asks for remeasurement. OnMeasure then reports that height and
 * invalidates the surface, and the next paint draws the text. Each of the seven bindable
 * properties has a change callback that resets the pass counter to 1, so the size calculation
 * reruns before the next drawing.
 */
using System;
using System.ComponentModel;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgAutofitLabel : PgSkiaSharpCustomFontControl
    {
        /// <summary>
        /// Changing the text restarts the size calculation, so the font size follows the new string
        /// unless MeasurementText is set.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text),
                typeof(string), typeof(PgAutofitLabel), string.Empty,
                BindingMode.OneWay,
                propertyChanged: RedrawCanvas);

        /// <summary>
        /// When non-empty, this string is measured instead of Text, so the font size depends on it
        /// rather than on Text; the string that is drawn is still Text.
        /// </summary>
        public static readonly BindableProperty MeasurementTextProperty =
            BindableProperty.Create(nameof(MeasurementText),
                typeof(string), typeof(PgAutofitLabel), string.Empty,
                BindingMode.OneWay,
                propertyChanged: RedrawCanvas);

        /// <summary>
        /// Its callback copies the color into the paint before the redraw, because DrawText paints
        /// with that paint.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor),
                typeof(Color), typeof(PgAutofitLabel), Color.Black,
                BindingMode.OneWay,
                propertyChanged: TextColorChanged);

        /// <summary>
        /// MinimumHeight and MaximumHeight clamp the height that OnMeasure reports; both default to
        /// 30, so unless one is changed the reported height is 30 whatever the text measures.
        /// </summary>
        public static readonly BindableProperty MinimumHeightProperty =
            BindableProperty.Create(nameof(MinimumHeight),
                typeof(double), typeof(PgAutofitLabel), 30.0,
                BindingMode.OneWay,
                propertyChanged: RedrawCanvas);

        public static readonly BindableProperty MaximumHeightProperty =
            BindableProperty.Create(nameof(MaximumHeight),
                typeof(double), typeof(PgAutofitLabel), 30.0,
                BindingMode.OneWay,
                propertyChanged: RedrawCanvas);

        public static readonly BindableProperty HorizontalTextAlignmentProperty =
            BindableProperty.Create(nameof(HorizontalTextAlignment),
                typeof(TextAlignment), typeof(PgAutofitLabel), TextAlignment.Center,
                BindingMode.OneWay,
                propertyChanged: RedrawCanvas);

        public static readonly BindableProperty VerticalTextAlignmentProperty =
            BindableProperty.Create(nameof(VerticalTextAlignment),
                typeof(TextAlignment), typeof(PgAutofitLabel), TextAlignment.Center,
                BindingMode.OneWay,
                propertyChanged: RedrawCanvas);

        private readonly SKCanvasView _canvasView = new SKCanvasView();
        /// <summary>
        /// 1 means the next paint only measures; any higher value means it draws. Only RedrawCanvas
        /// sets it back to 1.
        /// </summary>
        private int _calculationPassNumber = 1;
        /// <summary>
        /// Height computed in pass 1 and returned by OnMeasure from pass 2 on; its initial 0 is
        /// never reported, because OnMeasure uses the base size while the pass is 1.
        /// </summary>
        private double _adjustedHeight;

        private SKPaint _textPaint;
        /// <summary>
        /// Bounds of the text at the base size 12, used only to derive the scale ratios.
        /// </summary>
        private SKRect _initialTextBounds;
        /// <summary>
        /// Bounds at the final size, measured relative to the baseline origin, so Top is negative
        /// for glyphs above the baseline; DrawText positions the text from these.
        /// </summary>
        private SKRect _textBounds;

        public PgAutofitLabel()
        {
            // The canvas is the control's only content, and all rendering happens in its
            // PaintSurface handler.
            Content = _canvasView;
            _canvasView.PaintSurface += CanvasViewOnPaintSurface;
            _textPaint = new SKPaint { IsAntialias = true };
            _textBounds = new SKRect();
            _initialTextBounds = new SKRect();
        }

        private void CanvasViewOnPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            var info = args.Info;
            var surface = args.Surface;
            var canvas = surface.Canvas;

            // A null Text skips both measuring and drawing and leaves the pass counter unchanged.
            if (Text == null) return;

            switch (_calculationPassNumber)
            {
                case 1:
                    // An empty or null MeasurementText falls back to Text.
                    var textToMeasure = !string.IsNullOrEmpty(MeasurementText) ? MeasurementText : Text;

                    CalculateSizeBasedOnText(info, textToMeasure);
                    // The counter must be past 1 when OnMeasure runs, or it falls back to the base
                    // size instead of reporting the computed height.
                    _calculationPassNumber++;
                    InvalidateMeasure();
                    break;
                // Reached on every paint after the first pass, because only case 1 changes the
                // counter, so later repaints draw without remeasuring.
                default:
                    DrawText(canvas, info);
                    break;
            }
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // During pass 1, or if the computed height is NaN, the base layout size is used
            // unchanged.
            if (_calculationPassNumber == 1 || double.IsNaN(_adjustedHeight))
                return base.OnMeasure(widthConstraint, heightConstraint);
            
            // This repaint request triggers the drawing pass, since the counter is now past 1.
            _canvasView.InvalidateSurface();
            
            // Width is requested as a fixed 50; the height is the clamped value from
            // CalculateSizeBasedOnText.
            return new SizeRequest(new Size
            {
                Height = _adjustedHeight,
                Width = 50
            });
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set
            {
                // Ordinal comparison skips an unchanged string, so no recalculation starts;
                // SetValue itself runs RedrawCanvas.
                if (string.Equals(Text, value, StringComparison.Ordinal)) return;
                SetValue(TextProperty, value);
                OnPropertyChanged();
            }
        }

        public string MeasurementText
        {
            get => (string)GetValue(MeasurementTextProperty);
            set
            {
                if (string.Equals(MeasurementText, value, StringComparison.Ordinal)) return;
                SetValue(MeasurementTextProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Updates the paint first and then resets the pass the same way the other properties do.
        /// </summary>
        private static void TextColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is PgAutofitLabel canvas)
            {
                var color = (Color)newValue;
                canvas._textPaint.Color = color.ToSKColor();
                
                RedrawCanvas(canvas, oldValue, newValue);
            }
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set
            {
                if (TextColor == value) return;
                SetValue(TextColorProperty, value);
                OnPropertyChanged();
            }
        }

        public double MinimumHeight
        {
            get => (double)GetValue(MinimumHeightProperty);
            set
            {
                if (MinimumHeight == value) return;
                SetValue(MinimumHeightProperty, value);
                OnPropertyChanged();
            }
        }

        public double MaximumHeight
        {
            get => (double)GetValue(MaximumHeightProperty);
            set
            {
                if (MaximumHeight == value) return;
                SetValue(MaximumHeightProperty, value);
                OnPropertyChanged();
            }
        }

        public TextAlignment HorizontalTextAlignment
        {
            get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty);
            set
            {
                if (HorizontalTextAlignment == value) return;
                SetValue(HorizontalTextAlignmentProperty, value);
                OnPropertyChanged();
            }
        }

        public TextAlignment VerticalTextAlignment
        {
            get => (TextAlignment)GetValue(VerticalTextAlignmentProperty);
            set
            {
                if (VerticalTextAlignment == value) return;
                SetValue(VerticalTextAlignmentProperty, value);
                OnPropertyChanged();
            }
        }


        private void CalculateSizeBasedOnText(SKImageInfo info, string textToMeasure)
        {
            SetTextFont(ref _textPaint);

            // Resetting to 12 each time makes the scaling start from the same base size instead of
            // the size left by the previous calculation.
            _textPaint.TextSize = 12;
            
            var infoRect = info.Rect;

            _textPaint.MeasureText(textToMeasure, ref _initialTextBounds);

            // Both ratios compare the canvas with the text at size 12; taking the smaller keeps
            // the scaled text within both width and height.
            var widthRatio = infoRect.Width / _initialTextBounds.Width;
            var heightRatio = infoRect.Height / _initialTextBounds.Height;
        
            // Example: a 200 by 30 canvas and text measuring 50 by 10 at size 12 give ratios 4 and
            // 3, so the size becomes 12 * 3 = 36 and the text measures about 150 by 30.
            _textPaint.TextSize = _textPaint.TextSize * Math.Min(widthRatio, heightRatio);

            _textPaint.MeasureText(textToMeasure, ref _textBounds);

            // The minimum is applied first, so if MinimumHeight exceeds MaximumHeight the result
            // is MaximumHeight.
            _adjustedHeight = Math.Max(_textBounds.Height, MinimumHeight);
            _adjustedHeight = Math.Min(_adjustedHeight, MaximumHeight);

        }

        private void DrawText(SKCanvas canvas, SKImageInfo info)
        {
            float x;

            // Start puts the origin at the left edge; Center subtracts the bounds' midpoint so the
            // text's visual box, not its origin, is centred; any other value sets x to the canvas
            // width minus the measured text width.
            switch (HorizontalTextAlignment)
            {
                case TextAlignment.Start:
                    x = 0;
                    break;
                case TextAlignment.Center:
                    x = info.Width / 2f - _textBounds.MidX;
                    break;
                default:
                    x = info.Width - _textBounds.Width;
                    break;
            }

            float y;
            
            // y is the baseline. Start sets it to the text height so the glyphs sit inside the
            // top; Center uses MidY, negative for text above the baseline, to move the baseline
            // down until the box is centred; any other value puts the baseline on the bottom edge,
            // so descenders fall outside.
            switch (VerticalTextAlignment)
            {
                case TextAlignment.Start:
                    y = _textBounds.Height;
                    break;
                case TextAlignment.Center:
                    y = info.Height / 2f - _textBounds.MidY;
                    break;
                default:
                    y = info.Height;
                    break;
            }

            // Clearing first removes the previously drawn text before the current text is painted.
            canvas.Clear();
            canvas.DrawText(Text, x, y, _textPaint);
        }

        /// <summary>
        /// Resetting to pass 1 and invalidating makes the next paint recompute the size, which then
        /// cycles through OnMeasure back to drawing.
        /// </summary>
        private static void RedrawCanvas(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is PgAutofitLabel canvas)
            {
                canvas._calculationPassNumber = 1;
                canvas._canvasView.InvalidateSurface();
            }
        }
    }
}
