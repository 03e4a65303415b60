using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using Com.Braze.Push;
using Firebase.Messaging;
using Newtonsoft.Json;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Droid;
using QuaveRa.App.Member.Droid.Services.Braze;
using QuaveRa.App.Member.Shared.Providers.PushNotifications;
using QuaveRa.App.Member.Shared.Services.PushNotifications;
using Prism.Ioc;

namespace QuaveRa.App.Common.Droid.Services
{
    [Service(Exported = true)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    // BrazeFirebaseMessagingService will handle Braze push notifications
    public class PgFirebaseMessagingService : BrazeFirebaseMessagingService
    {
        private static IContainerProvider Container => ContainerProvider.Container;

        public override void OnNewToken(string newToken)
        {
            base.OnNewToken(newToken);
            QuaveRa.App.Common.Services.TrackingAppCenterService.TrackPushNotificationStatic(GetType().Name , nameof(OnNewToken));
        }

        // Async void: exceptions after the first await are not returned to the caller, and the
        // service callback returns before the handling below finishes.
        public override async void OnMessageReceived(RemoteMessage message)
        {
            // Uninstall-tracking pushes are only passed to the consumer service; no tracking,
            // interception or local notification follows.
            if (BrazeService.IsUninstallTrackingPush(message))
            {
                IsHandledReceivedMessage(message);
                return;
            }

            // Calling this method is mandatory to make braze get the data from a payload he sent
            base.OnMessageReceived(message);
            
            // Get our custom payload params names
            var paramNamesProvider = GetParamNamesProvider();
            
            // Set our push state to notify interceptor that we are processing push
            PushNotificationCustomParamsProvider.Instance.PushIntercepted = true;

            // Save our custom payload params to the provider
            PushNotificationCustomParamsProvider.Instance.Save(message.Data);

            // Creating notification content
            string title = null;
            string body = null;
            // Our push notification always can be with our custom payload param
            if (message.Data.TryGetValue(paramNamesProvider.Extra, out var extra))
            {
                // The extra value must be a flat JSON object of string values, otherwise
                // it is skipped.
                try
                {
                    var deserializeObject = JsonConvert.DeserializeObject<Dictionary<string, string>>(extra);
                    PushNotificationCustomParamsProvider.Instance.Save(deserializeObject);
                }
                catch (JsonException)
                {
                }
            }
            
            var notification = message.GetNotification();

            // Notification could come from our custom payload param
            if (notification != null)
            {
                title = notification.Title;
                body = notification.Body;
            }
            
            // Or can be a silent push with notification payload in message.data as "alert" or "title"
            if (string.IsNullOrWhiteSpace(title) && string.IsNullOrWhiteSpace(body) && message.Data != null)
            {
                message.Data.TryGetValue(paramNamesProvider.Title, out title);
                message.Data.TryGetValue(paramNamesProvider.Body, out body);
            }

            QuaveRa.App.Common.Services.TrackingAppCenterService.TrackPushNotificationStatic(GetType().Name , nameof(OnMessageReceived), title);

            // Proceed our push notification
            await PushNotificationInterceptionService.Instance
                                               .HandleMessageAsync(PushNotificationCustomParamsProvider.Instance,
                                                                   IsApplicationInForeground());

            // Let our new trigger push notifications be dominant
            if (!IsHandledReceivedMessage(message))
            {
                // Only send local push notification if it's not empty 
                if(!(string.IsNullOrWhiteSpace(title) && string.IsNullOrWhiteSpace(body)))
                {
                    SendNotification(title, body, message.Data);
                }
            }

            // The debug dialog is shown only for messages with a notification payload, not
            // data-only ones.
            if (notification != null)
            {
                await ShowDebugDialogAsync(message, title, body);
            }
        }

        private bool IsHandledReceivedMessage(RemoteMessage remoteMessage)
        {
            // Without a container or registered consumer, messages count as unhandled and fall
            // back to a local notification.
            if (Container?.Resolve<IPushNotificationConsumerService>() is { } pushNotificationConsumerService)
            {
                // json and bundle checks
                var wasHandled = pushNotificationConsumerService.HandledReceivedMessage(remoteMessage);

                return wasHandled;
            }

            return false;
        }

        private bool IsApplicationInForeground()
        {
            var myAppInfo = new ActivityManager.RunningAppProcessInfo();
            // Fills importance for this process; Foreground means the user is currently seeing the
            // app.
            ActivityManager.GetMyMemoryState(myAppInfo);
            return myAppInfo.Importance == Importance.Foreground;
        }

        private async Task ShowDebugDialogAsync(RemoteMessage message, string title, string body)
        {
            var pushNotificationDebugDialogService = Container?.Resolve<IPushNotificationDebugDialogService>();
            
            if (pushNotificationDebugDialogService != null)
            {
                var paramNamesProvider = GetParamNamesProvider();

                var dialogDictionary = new Dictionary<string, string>();
                // Title and body keys go in first, so same-named data entries cannot overwrite
                // them.
                dialogDictionary.TryAdd(paramNamesProvider.Title, title ?? "no title");
                dialogDictionary.TryAdd(paramNamesProvider.Body, body ?? "no body");
                
                if (message.Data?.Keys.Any() == true)
                {
                    foreach (var extraPair in message.Data)
                    {
                        dialogDictionary.TryAdd(extraPair.Key, extraPair.Value);
                    }
                }

                await pushNotificationDebugDialogService.ShowDialogAsync(dialogDictionary);
            }
        }

        private IPushNotificationCustomParamNamesProvider GetParamNamesProvider()
        {
           return Container?.Resolve<IPushNotificationCustomParamNamesProvider>();
        }

        // Every call uses notification id 0 and request code 0, so a new notification replaces the
        // previous one.
        private void SendNotification(string title, string messageBody, IDictionary<string, string> data)
        {
            var intent = new Intent(this, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop);

            string channelId = null;
            
            // We can always receive data
            // 1) from Braze itself with payload custom data, title, body etc
            // now we will be able to receive channel id 
            // 2) from Braze with payload custom data, data payload will be the next
            // { 'a': 'extraData, 'e': 'channelId', com.braze.push_story_page_id: 123, 'com.braze.structured_json': {}, 't': 'title, 'm': 'message' }
            if (data != null)
            {
                var keys = data.Keys;
                foreach (var key in keys)
                {
                    // All data entries are copied onto the launch intent so MainActivity can read
                    // the payload when tapped.
                    intent.PutExtra(key, data[key]);
                }
                
                var provider = GetParamNamesProvider();
                data.TryGetValue(provider.ChannelId, out channelId);
            }

            // OneShot makes the pending intent usable only once.
            var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.OneShot);

            // Channel id stays null when the data has no channel key; on Android 8+ a notification
            // needs a created channel to be shown.
            var notificationBuilder = new NotificationCompat.Builder(this, channelId)
                                      .SetSmallIcon(Resource.Drawable.ic_stat_ic_notification)
                                      .SetContentTitle(title)
                                      .SetContentText(messageBody)
                                      .SetAutoCancel(true)
                                      .SetContentIntent(pendingIntent);

            var notificationManager = NotificationManagerCompat.From(this);

            notificationManager.Notify(0, notificationBuilder.Build());
        }
    }
}
