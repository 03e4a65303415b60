/*
 * Shows an IconView as a native ImageView whose drawable is recoloured with the element's
 * Foreground colour. The picture is rebuilt whenever a new element is attached or its Source or
 * Foreground changes. Each rebuild asks Forms to measure the view again, since a new drawable may
 * have a different size.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AColor = Android.Graphics.Color;
using AColorExtensions = Xamarin.Forms.Platform.Android.ColorExtensions;

namespace QuaveRa.App.Common.Droid.Renderers
{
    public class IconViewRenderer : ViewRenderer<IconView, ImageView>
    {
        private bool _isDisposed = false;

        public IconViewRenderer(Context context) : base(context)
        {
            // Turns off the base renderer's automatic packaging of child renderers.
            AutoPackage = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (_isDisposed)
            {
                return;
            }
            // The flag is set before the base call, so a late property change that reaches
            // UpdateBitmap returns early.
            _isDisposed = true;

            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<IconView> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                SetNativeControl(new ImageView(Context));
            }

            if (e.NewElement != null)
            {
                UpdateBitmap();
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == IconView.SourceProperty.PropertyName)
            {
                UpdateBitmap();
            }
            else if (e.PropertyName == IconView.ForegroundProperty.PropertyName)
            {
                UpdateBitmap();
            }
        }

        private void UpdateBitmap()
        {
            if (_isDisposed)
            {
                return;
            }

            // Mutate gives this drawable its own state, so the filter and alpha below do not
            // recolour other uses of the same resource.
            var drawable = ResourceManager.GetDrawable(Context, Element.Source).Mutate();
            // Using the colour as both multiplier and addend makes each channel min(255, s*c/255 +
            // c), where s is the source channel and c the colour channel. When c is 0 the result
            // is 0, and when c is 255 it is 255, so pure colours come out exact.
            drawable.SetColorFilter(new LightingColorFilter(Element.Foreground.ToAndroid().ToArgb(), Element.Foreground.ToAndroid().ToArgb()));
            drawable.Alpha = Element.Foreground.ToAndroid().A;

            Control.SetImageDrawable(drawable);

            ((IVisualElementController)Element).NativeSizeChanged();
        }
    }
}
