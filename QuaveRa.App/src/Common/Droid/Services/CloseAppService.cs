/*
 * Ends the app by killing its own process, scheduled on the activity's UI thread.
 */
using Android.App;
using Android.OS;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Common.Droid.Services
{
    public class CloseAppService : ICloseAppService
    {
        private readonly Activity _activity;

        public CloseAppService(Activity activity)
        {
            _activity = activity;
        }

        public void CloseApplication()
        {
            // Killing the process skips the normal activity shutdown callbacks.
            _activity.RunOnUiThread(() => Process.KillProcess(Process.MyPid()));
        }
    }
}
