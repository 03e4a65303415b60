/*
 * Removes the native border and underline from PgEntry controls whose HideBorderAndUnderline is
 * set, by giving the Android control a transparent background.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using QuaveRa.App.Common.Controls;
using Color = Android.Graphics.Color;

namespace QuaveRa.App.Member.Droid.Renderers
{
    public class PgEntryRenderer : EntryRenderer
    {
        public PgEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // Checked only when the element changes, so toggling the flag afterwards neither
                // restores nor removes the background.
                if (e.NewElement is PgEntry customEntry && customEntry.HideBorderAndUnderline)
                {
                    var androidDrawable = new GradientDrawable();
                    androidDrawable.SetColor((int)Color.Transparent);
                    Control.SetBackground(androidDrawable);
                }
            }
        }
    }
}
