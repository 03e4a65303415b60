/*
 * Configures the Braze SDK once for the Android app and wraps the user-level calls the app needs,
 * all gated on the Braze feature switch. Init builds the SDK configuration from app settings,
 * installs the custom notification factory and registers activity lifecycle callbacks, and marks
 * itself done only after a complete run. Login and Logout switch the SDK user, SetCustomAttribute
 * writes to the current user, and a static helper recognises uninstall-tracking pushes.
 */
using AndroidX.AppCompat.App;
using Com.Braze;
using Com.Braze.Configuration;
using Com.Appboy.Enums;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Common.Configs;
using Android.App;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;

namespace QuaveRa.App.Member.Droid.Services.Braze
{
    public class BrazeService : IBrazeService
    {
        /// <summary>
        /// Fixed user ID that Logout switches to, so that after logout the SDK no longer has the
        /// last signed-in user as current.
        /// </summary>
        private const string LoggedOffUserId = "LOGGED_OFF_USER_DROID";

        private readonly AppCompatActivity _activity;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly IBrazeNotificationFactory _brazeNotificationFactory;
        private bool _initialised;

        private static Com.Braze.Braze Instance => Com.Braze.Braze.GetInstance(Application.Context);

        public BrazeService(
            AppCompatActivity activity, 
            IAppConfiguration appConfiguration,
            IFeatureSwitchProvider featureSwitchProvider,
            IBrazeNotificationFactory brazeNotificationFactory)
        {
            _activity = activity;
            _appConfiguration = appConfiguration;
            _featureSwitchProvider = featureSwitchProvider;
            _brazeNotificationFactory = brazeNotificationFactory;

            // Other services also call Init; the flag makes those calls return at once after
            // configuration has run.
            Init();
        }

        public void Init()
        {
            if (_initialised)
            {
                return;
            }

            // Leaves _initialised false, so a later call configures Braze if the switch has been
            // turned on since.
            if (!_featureSwitchProvider.Braze.IsAnySwitchEnabled)
            {
                return;
            }

            // Resource entry name of that mipmap, or null when the activity or its resources are
            // null.
            var smallIconResourceName = _activity?.Resources?.GetResourceEntryName(Resource.Mipmap.ic_notification_large);

            var brazeConfig = new BrazeConfig.Builder()
                                             .SetSdkFlavor(SdkFlavor.Xamarin)
                                             .SetCustomEndpoint(_appConfiguration.Braze.Endpoint)
                                             .SetApiKey(_appConfiguration.Braze.Android.AppKey)
                                             .SetIsLocationCollectionEnabled(false)
                                             .SetSmallNotificationIcon(smallIconResourceName)
                                             .SetHandlePushDeepLinksAutomatically(true)
                                             .SetTriggerActionMinimumTimeIntervalSeconds(_appConfiguration.Braze.MinimumTriggerTimeSeconds)
                                             .Build();

            Com.Braze.Braze.Configure(_activity, brazeConfig);

            Com.Braze.Braze.CustomBrazeNotificationFactory = _brazeNotificationFactory;

            // Registers the lifecycle listener on the activity's Application. This is skipped when
            // the activity or its Application is null.
            _activity?.Application?.RegisterActivityLifecycleCallbacks(new BrazeActivityLifecycleCallbackListener(true, false));

            _initialised = true;
        }

        public void Login(string userId)
        {
            if (!_featureSwitchProvider.Braze.IsAnySwitchEnabled)
                return;

            Instance.ChangeUser(userId);
        }

        public void Logout()
        {
            if (!_featureSwitchProvider.Braze.IsAnySwitchEnabled)
                return;

            Instance.ChangeUser(LoggedOffUserId);
        }

        public static bool IsUninstallTrackingPush(Firebase.Messaging.RemoteMessage remoteMessage)
        {
            if (remoteMessage?.Data == null)
            {
                return false;
            }

            try
            {
                // Matches when the marker key is at the top level of the data, or inside the JSON
                // object held as a string under extra.
                if (remoteMessage.Data.ContainsKey("appboy_uninstall_tracking") is true)
                {
                    return true;
                }

                string extra;
                if (remoteMessage.Data.TryGetValue("extra", out extra) is true)
                {
                    // An extra holding a JSON object with an appboy_uninstall_tracking key returns
                    // true. Text that does not parse as a string-to-string map throws, is caught,
                    // and gives false.
                    var extraDict = JsonConvert.DeserializeObject<Dictionary<string, string>>(extra);
                    return extraDict?.ContainsKey("appboy_uninstall_tracking") ?? false;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        public void SetCustomAttribute(string attribute, string value)
        {
            if (!_featureSwitchProvider.Braze.IsAnySwitchEnabled)
            {
                return;
            }

            Instance.CurrentUser.SetCustomUserAttribute(attribute, value);
        }
    }
}
