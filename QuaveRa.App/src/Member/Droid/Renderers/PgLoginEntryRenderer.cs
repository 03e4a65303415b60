/*
 * Tints the native entry's background with PgLoginEntry.UnderlineColor whenever any element
 * property changes, choosing the color filter API by Android version.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Xamarin.Forms.Platform.Android;
using QuaveRa.App.Common.Controls;
using AndroidColor = Android.Graphics.Color;

namespace QuaveRa.App.Member.Droid.Renderers
{
    public class PgLoginEntryRenderer : EntryRenderer
    {
        public PgLoginEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // base.OnElementPropertyChanged runs first, so the stock property handling
            // still applies for this renderer.
            base.OnElementPropertyChanged(sender, e);
            if (Element is PgLoginEntry customEntry)
            {
                // Reapplied on every property change, not only when UnderlineColor changes.
                AndroidColor androidColor = customEntry.UnderlineColor.ToAndroid();

                // API level 29 added BlendModeColorFilter, and older versions use the PorterDuff
                // overload, which is marked obsolete. SrcIn keeps the background's shape and alpha
                // and replaces its color.
                if ((int)Build.VERSION.SdkInt >= 29)
                {
                    Control.Background.SetColorFilter(new BlendModeColorFilter(androidColor, BlendMode.SrcIn));
                }
                else
                #pragma warning disable CS0618 // Type or member is obsolete
                {
                    Control.Background.SetColorFilter(androidColor, PorterDuff.Mode.SrcIn);
                }
            }
        }
    }
}
