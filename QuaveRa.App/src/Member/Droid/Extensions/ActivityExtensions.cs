/*
 * Applies a culture code to an activity's resource configuration and copies the resulting layout
 * direction to the window and to Xamarin.Forms. It does nothing if the configuration or the window
 * is missing.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Droid.Extensions
{
    public static class ActivityExtensions
    {
        public static void SetupActivityForCultureCode(this Activity activity, string cultureCode)
        {
            if (activity.Resources?.Configuration == null || activity.Window == null) return;

            var cultureInfo = new Java.Util.Locale(cultureCode);

            activity.Resources.Configuration.Locales = new LocaleList(cultureInfo);
            // Setting Locales also sets the configuration's layout direction from the first
            // locale, so this read must come after that assignment.
            activity.Window.DecorView.LayoutDirection = activity.Resources.Configuration.LayoutDirection;
            Device.SetFlowDirection(ConvertLayoutDirectionToFlowDirection(activity.Resources.Configuration.LayoutDirection));
        }

        private static FlowDirection ConvertLayoutDirectionToFlowDirection(LayoutDirection layoutDirection)
        {
            return layoutDirection == LayoutDirection.Rtl ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
        }
    }
}
