/*
 * Forces the hosting activity into portrait orientation each time a page's window becomes visible.
 * Other visibility states leave the orientation as it is.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Content.PM;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Droid.Renderers
{
    public class ContentPageRenderer : PageRenderer
    {
        public ContentPageRenderer(Context context) : base(context)
        {
        }

        protected override void OnWindowVisibilityChanged(ViewStates visibility)
        {
            base.OnWindowVisibilityChanged(visibility);
            // Context must be the Activity hosting the page, or the cast throws
            // InvalidCastException.
            var activity = (Activity)Context;

            switch (visibility)
            {
                case ViewStates.Visible:
                    {
                        activity.RequestedOrientation = ScreenOrientation.Portrait;
                        break;
                    }
            }
        }
    }
}
