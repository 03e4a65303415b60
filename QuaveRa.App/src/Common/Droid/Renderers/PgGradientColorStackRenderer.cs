/*
 * Paints a linear gradient behind the children of a PgGradientColorStack. The colours and end
 * points are copied from the element once, when it is first attached. Drawing then maps the
 * points, given as fractions of the view's size, to pixel positions each time the view is drawn.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using Color = Xamarin.Forms.Color;
using Point = Xamarin.Forms.Point;

namespace QuaveRa.App.Common.Droid.Renderers
{
    public class PgGradientColorStackRenderer : VisualElementRenderer<StackLayout>
    {
        private Color StartColor
        {
            get;
            set;
        }

        private Color EndColor
        {
            get;
            set;
        }

        private Point StartPoint
        {
            get;
            set;
        }

        private Point EndPoint
        {
            get;
            set;
        }

        public PgGradientColorStackRenderer(Context context) : base(context)
        {
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            // The points are fractions of the size. On a 200×400 view, a StartPoint of (0,0) and
            // an EndPoint of (0,1) become (0,0) and (0,400), which gives a gradient running from
            // top to bottom.
            var startPoint = new Point(Width * StartPoint.X, Height * StartPoint.Y);
            var endPoint   = new Point(Width * EndPoint.X, Height * EndPoint.Y);

            var gradient = new LinearGradient((int)startPoint.X,
                                              (int)startPoint.Y,
                                              (int)endPoint.X,
                                              (int)endPoint.Y,
                                              StartColor.ToAndroid(),
                                              EndColor.ToAndroid(),
                                              Shader.TileMode.Clamp);

            var paint = new Paint { Dither = true };
            paint.SetShader(gradient);
            // Filling the canvas before the base call places the gradient under the child views.
            canvas.DrawPaint(paint);
            base.DispatchDraw(canvas);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<StackLayout> e)
        {
            base.OnElementChanged(e);
            // Values are read only when an element is first attached, not when one is swapped in.
            // Nothing here listens for later property changes.
            if (e.OldElement != null || Element == null)
            {
                return;
            }

            try
            {
                var gradientStack = e.NewElement as PgGradientColorStack;
                if (gradientStack != null)
                {
                    StartColor = gradientStack.StartColor;
                    EndColor   = gradientStack.EndColor;
                    StartPoint = gradientStack.StartPoint;
                    EndPoint   = gradientStack.EndPoint;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
