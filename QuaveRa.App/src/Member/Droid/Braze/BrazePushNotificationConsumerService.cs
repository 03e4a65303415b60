/*
 * Connects Firebase push messaging to Braze, gated by the Braze feature switches. The constructor
 * runs Init, which initialises the Braze service when a switch is on. Init also starts a
 * background task that fetches the FCM token and hands the resulting token to Braze. Incoming
 * Firebase messages are passed to Braze to handle.
 */
using System.Threading.Tasks;
using Android.App;
using Com.Braze;
using Firebase.Messaging;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.PushNotifications;
using Task = System.Threading.Tasks.Task;

namespace QuaveRa.App.Member.Droid.Braze
{
    public class BrazePushNotificationConsumerService : IPushNotificationConsumerService
    {
        private readonly IBrazeService _brazeService;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private bool _hasFetchedTokenFromFcm;
        private string _fcmToken;

        private static Com.Braze.Braze Instance => Com.Braze.Braze.GetInstance(Application.Context);

        /// <summary>
        /// With every Braze switch off, only the FCM token is reported; otherwise Braze's
        /// registered token wins, and the FCM token is used when Braze has none.
        /// </summary>
        public object PushNotificationToken => !_featureSwitchProvider.Braze.IsAnySwitchEnabled ? _fcmToken : Instance.RegisteredPushToken ?? _fcmToken;

        public BrazePushNotificationConsumerService(IBrazeService brazeService, IFeatureSwitchProvider featureSwitchProvider)
        {
            _brazeService = brazeService;

            _featureSwitchProvider = featureSwitchProvider;

            Init();
        }

        public void RegisterDeviceToken(object deviceToken)
        {
            if (!_featureSwitchProvider.Braze.IsAnySwitchEnabled)
            {
                return;
            }

            if (deviceToken is string pushNotificationToken)
            {
                Instance.RegisteredPushToken = pushNotificationToken;
            }
        }

        public bool HandledReceivedMessage(object message)
        {
            if (!_featureSwitchProvider.Braze.IsAnySwitchEnabled)
            {
                return false;
            }

            // Objects that are not a RemoteMessage are reported as not handled; a true result
            // comes only from Braze's own handler.
            return message is RemoteMessage remoteMessage ? Com.Braze.Push.BrazeFirebaseMessagingService.HandleBrazeRemoteMessage(Application.Context, remoteMessage) : false;
        }

        public void Init()
        {
            if (!_featureSwitchProvider.Braze.IsAnySwitchEnabled)
            {
                return;
            }

            _brazeService.Init();
            // The returned task is not awaited, so Init and the constructor return before the
            // token is known.
            InitialisePushNotificationTokenAsync();
        }

        private Task InitialisePushNotificationTokenAsync()
        {
            return Task.Run(() =>
            {
                if (!_hasFetchedTokenFromFcm)
                {
                    // The flag is set before the request, so later runs skip the fetch even if it
                    // failed and _fcmToken stayed null.
                    _hasFetchedTokenFromFcm = true;

                    var token = Firebase.Messaging.FirebaseMessaging.Instance.GetToken();
                    // Blocks this worker thread until Firebase's token task completes, which keeps
                    // the wait off the caller's thread.
                    Android.Gms.Tasks.TasksClass.Await(token);
                    _fcmToken = token.IsSuccessful ? token.Result?.ToString() : null;
                }

                if (PushNotificationToken != null)
                {
                    RegisterDeviceToken(PushNotificationToken);
                }
            });
        }
    }
}
