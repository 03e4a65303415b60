// Stand-in for SkiaSharp.Views.Forms.SKCanvasView: a Xamarin.Forms view that paints through SkiaSharp.
using System;
using SkiaSharp;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    /// <summary>
    /// With no platform renderer, the view owns a raster SKSurface of its laid-out size and raises
    /// PaintSurface on it when invalidated or resized. A view that has no size yet paints once it gets one.
    /// </summary>
    public class SKCanvasView : View
    {
        public static readonly BindableProperty IgnorePixelScalingProperty =
            BindableProperty.Create(nameof(IgnorePixelScaling), typeof(bool), typeof(SKCanvasView), false,
                propertyChanged: (b, o, n) => ((SKCanvasView)b).InvalidateSurface());

        private bool _painting;
        private bool _pendingPaint;

        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        public bool IgnorePixelScaling
        {
            get => (bool)GetValue(IgnorePixelScalingProperty);
            set => SetValue(IgnorePixelScalingProperty, value);
        }

        /// <summary>
        /// Paints now. A call made while a paint runs (from a handler) repaints once that paint ends,
        /// as a platform would after its current frame.
        /// </summary>
        public void InvalidateSurface()
        {
            if (_painting)
            {
                _pendingPaint = true;
                return;
            }

            _painting = true;
            try
            {
                do
                {
                    _pendingPaint = false;
                    Paint();
                }
                while (_pendingPaint);
            }
            finally
            {
                _painting = false;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            InvalidateSurface();
        }

        protected virtual void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            PaintSurface?.Invoke(this, e);
        }

        private void Paint()
        {
            // No display here: one pixel per unit, so IgnorePixelScaling gives the same size.
            var width = (int)Math.Ceiling(Width);
            var height = (int)Math.Ceiling(Height);
            if (width <= 0 || height <= 0)
                return;

            var info = new SKImageInfo(width, height, SKImageInfo.PlatformColorType, SKAlphaType.Premul);
            using (var surface = SKSurface.Create(info))
            {
                if (surface == null)
                    return;
                OnPaintSurface(new SKPaintSurfaceEventArgs(surface, info));
                surface.Canvas.Flush();
            }
        }
    }
}
