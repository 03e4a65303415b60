/*
 * Returns the default display's height and width in pixels, as read from the activity's window
 * manager.
 */
using Android.Util;
using AndroidX.AppCompat.App;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Common.Droid.Services
{
    public class DisplayMetricsService : IDisplayMetricsService
    {
        private readonly AppCompatActivity _activity;

        public DisplayMetricsService(AppCompatActivity activity)
        {
            _activity = activity;
        }
        
        public double HeightInPixels
        {
            get
            {
                // Fresh metrics are read on each access, so the values follow rotation. They are
                // in physical pixels, not density-independent units.
                var metrics = new DisplayMetrics();
                _activity.WindowManager.DefaultDisplay.GetMetrics(metrics);

                return metrics.HeightPixels;
            }
        }

        public double WidthInPixels
        {
            get
            {
                var metrics = new DisplayMetrics();
                _activity.WindowManager.DefaultDisplay.GetMetrics(metrics);

                return metrics.WidthPixels;
            }
        }
    }
}
