/*
 * Underlines a label's text by adding the underline paint flag when its native control is a
 * TextView; OnDetached does not clear the flag.
 */
using Android.Graphics;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace QuaveRa.App.Common.Droid.Effects
{
    public class PgUnderlineLabelEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            if (Control is TextView tv)
            {
                tv.PaintFlags |= PaintFlags.UnderlineText;
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
