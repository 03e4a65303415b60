/*
 * Launcher activity, shown in portrait with the splash theme, that only forwards the app to
 * MainActivity. OnCreate times base activity creation and the launch of MainActivity as separate
 * performance events. It then copies any extras from the launching intent onto the new intent and
 * finishes itself. Every lifecycle override logs its class and callback name through
 * TrackingAppCenterService before calling the base method.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Droid.Helpers;
using QuaveRa.App.Member.Shared.Services.Tracking.Performance;

namespace QuaveRa.App.Member.Droid
{
    [Activity(Theme = "@style/Theme.Splash",
        MainLauncher = true,
        NoHistory = true,
        Exported = true,
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SplashActivity : Activity
    {
        #region Protected Methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            PerformanceTracker.Instance.ActiveConnectionHelper = new ActiveConnectionHelper();

            // Opens an AppLaunch page-navigation measurement for WelcomePage and HomeTabPage;
            // nothing in this activity ends it.
            PerformanceTracker.Instance.RecordPageNavigationStart("AppLaunch", new List<string> {"WelcomePage", "HomeTabPage"});
            TrackingAppCenterService.TrackStateStatic(GetType().Name, nameof(OnCreate));

            // This event brackets only base.OnCreate.
            var appLaunchEventId = PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.AppLaunchEvent);

            base.OnCreate(savedInstanceState);

            PerformanceTracker.Instance.RecordEventEnd(appLaunchEventId);

            // Covers building the intent and calling StartActivity, which only requests the
            // launch, so it does not include MainActivity's own creation.
            var callbackEventId = PerformanceTracker.Instance.RecordEventStartOnUiThread(PerformanceTrackingEvents.AppLaunchEventMainActivity);

            Intent intent = new Intent(this, typeof(MainActivity));

            // Extras is null when the launching intent carried none; otherwise all of them pass
            // through to MainActivity.
            if (Intent.Extras != null)
            {
                intent.PutExtras(Intent.Extras);
            }

            StartActivity(intent);

            PerformanceTracker.Instance.RecordEventEnd(callbackEventId);

            // Prevents restart of this activity on app resume
            Finish();
        }

        protected override void OnStart()
        {
            TrackingAppCenterService.TrackStateStatic(GetType().Name, nameof(OnStart));

            base.OnStart();
        }

        protected override void OnRestart()
        {
            TrackingAppCenterService.TrackStateStatic(GetType().Name, nameof(OnRestart));
            base.OnRestart();
        }

        protected override void OnResume()
        {
            TrackingAppCenterService.TrackStateStatic(GetType().Name, nameof(OnResume));

            base.OnResume();
        }

        protected override void OnPause()
        {
            TrackingAppCenterService.TrackStateStatic(GetType().Name, nameof(OnPause));

            base.OnPause();
        }

        protected override void OnStop()
        {
            TrackingAppCenterService.TrackStateStatic(GetType().Name, nameof(OnStop));

            base.OnStop();
        }

        protected override void OnDestroy()
        {
            TrackingAppCenterService.TrackStateStatic(GetType().Name, nameof(OnDestroy));

            base.OnDestroy();
        }

        #endregion
    }
}
