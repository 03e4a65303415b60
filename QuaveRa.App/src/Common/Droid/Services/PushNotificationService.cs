/*
 * Connects push notifications to the platform. The permission check only confirms that Google Play
 * services are available, and registration creates a notification channel on Android 8.0 and
 * later. Every method finishes synchronously and returns a completed task.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.OS;
using AndroidX.Core.App;
using Com.Braze;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Services.PushNotifications;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace QuaveRa.App.Common.Droid.Services
{
    public class PushNotificationService : IPushNotificationService
    {
        private readonly Context _context;

        public PushNotificationService(Context context)
        {
            _context = context;
        }

        public Task<CanReceivePushNotificationsResult> RequestPushNotificationPermissionAsync()
        {
            var availability = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(_context);
            var result       = new CanReceivePushNotificationsResult();

            // A missing or broken Play services install counts as an error state. The message is
            // filled in only when the user could fix the problem.
            if (availability != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(availability))
                {
                    result.ErrorMessage = GoogleApiAvailability.Instance.GetErrorString(availability);
                }

                result.State = PushNotificationEnabledState.ErrorException;
            }
            else
            {
                result.State = PushNotificationEnabledState.Authorized;
            }

            return Task.FromResult(result);
        }

        public Task RegisterAsync(string channelId, string channelName, string channelDescription)
        {
            // Create notification channel
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                // High importance lets notifications on this channel appear as heads-up
                // notifications.
                var channel = new NotificationChannel(
                    channelId,
                    channelName,
                    NotificationImportance.High)
                {
                    Description = channelDescription
                };

                var notificationManager = (NotificationManager)_context.GetSystemService(Context.NotificationService);
                // Creating a channel with an id that already exists does not add a duplicate;
                // Android updates the existing channel instead.
                notificationManager.CreateNotificationChannel(channel);
            }

            return Task.CompletedTask;
        }

        public void DisplayPushNotificationSettings()
        {
            // Cannot open permission settings
        }

        public Task<CanReceivePushNotificationsResult> CanReceivePushNotificationsAsync()
        {
            // Returns a result with default values, without checking anything.
            return Task.FromResult(new CanReceivePushNotificationsResult());
        }
    }
}
