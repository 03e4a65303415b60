/*
 * Forms progress bar renderer that turns off Android state saving for its native bar.
 */
using Android.Content;
using Xamarin.Forms.Platform.Android;
using ProgressBar = Xamarin.Forms.ProgressBar;

namespace QuaveRa.App.Member.Droid.Renderers
{
    public class ProgressBarRenderer : Xamarin.Forms.Platform.Android.ProgressBarRenderer
    {
        public ProgressBarRenderer(Context context) : base(context)
        {
        }
        
        protected override void OnElementChanged(ElementChangedEventArgs<ProgressBar> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // -1 is View.NO_ID. With no ID and SaveEnabled off, Android neither saves nor
                // restores this bar's state.
                Control.Id = -1;
                Control.SaveEnabled = false;
            }
        }
    }
}
