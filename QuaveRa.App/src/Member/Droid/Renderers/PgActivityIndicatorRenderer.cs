/*
 * Makes activity indicators draw with PgProgressBarWidget instead of the stock ProgressBar, set to
 * indeterminate so it animates without a progress value.
 */
using Android.Content;
using Android.Widget;
using QuaveRa.App.Member.Droid.Controls;
using Xamarin.Forms.Platform.Android;

namespace QuaveRa.App.Member.Droid.Renderers
{
    public class PgActivityIndicatorRenderer : ActivityIndicatorRenderer
    {
        public PgActivityIndicatorRenderer(Context context) : base(context)
        {
        }

        protected override ProgressBar CreateNativeControl()
        {
            return new PgProgressBarWidget(Context) { Indeterminate = true };
        }
    }
}
