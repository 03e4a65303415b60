/*
 * Base for filled polygon views drawn with SkiaSharp. A canvas view is the whole content; on each
 * paint it asks the subclass for points sized to the surface, joins them into a closed path and
 * draws it in FillColor. Changing FillColor invalidates the canvas, which triggers that repaint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace QuaveRa.App.Common.Controls
{
    public abstract class PgPolygon : ContentView
    {
        public static readonly BindableProperty FillColorProperty =
           BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(PgEquilateralTriangle), null, BindingMode.OneWay, null, FillColorChanged);

        private readonly SKCanvasView _canvasView = new SKCanvasView();

        protected PgPolygon()
        {
            _canvasView.PaintSurface += CanvasViewOnPaintSurface;
            Content = _canvasView;
        }

        public Color FillColor
        {
            get => (Color)GetValue(FillColorProperty);
            set
            {
                if (FillColor == value)
                {
                    return;
                }

                SetValue(FillColorProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only schedules a repaint; drawing happens later in CanvasViewOnPaintSurface.
        /// </summary>
        public void RedrawCanvas()
        {
            _canvasView.InvalidateSurface();
        }

        private void CanvasViewOnPaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            var surface = e.Surface;
            var surfaceCanvas = surface.Canvas;
            var points = GetPoints(e.Info);

            // Clearing first removes the previous polygon before the new one is drawn.
            surfaceCanvas.Clear();
            surfaceCanvas.DrawPath(CreatePath(points), CreatePaintObject());
        }

        private static void FillColorChanged(BindableObject polygonObject, object oldValue, object newValue)
        {
            if (polygonObject is PgPolygon polygon)
            {
                polygon.RedrawCanvas();
            }
        }

        /// <summary>
        /// Called on every paint with the current surface size in pixels, so the points follow the
        /// canvas when it resizes.
        /// </summary>
        protected abstract IList<SKPoint> GetPoints(SKImageInfo imageInfo);

        private SKPath CreatePath(IList<SKPoint> points)
        {
            // Fewer than three points enclose no area, so painting throws instead.
            if (points.Count <= 2)
            {
                throw new Exception("Invalid Polygon - 3 or more points must exist.");
            }

            var path = new SKPath();

            // For points A, B, C this draws A to B and B to C, and Close adds the edge back to A.
            path.MoveTo(points.First());
            points.Skip(1).ForEach(p =>
            {
                path.LineTo(p);
            });

            path.Close();
            return path;
        }

        private SKPaint CreatePaintObject()
        {
            return new SKPaint
            {
                Style = SKPaintStyle.StrokeAndFill,
                Color = FillColor.ToSKColor(),
                StrokeWidth = 1,
                IsAntialias = true
            };
        }
    }
}
