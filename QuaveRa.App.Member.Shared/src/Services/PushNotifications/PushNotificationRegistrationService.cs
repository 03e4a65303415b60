/*
 * Registers the device for push notifications on a named channel, and opens the system push
 * settings when permission cannot be requested in the app. InitialiseAsync stores the channel id,
 * name and description that EnableAsync reuses later. If EnableAsync runs before InitialiseAsync,
 * it registers with null channel values.
 */
using System.Threading.Tasks;
using Prism.AppModel;
using Prism.Services;
using QuaveRa.App.Member.Shared.PopupDialog.Services;

namespace QuaveRa.App.Member.Shared.Services.PushNotifications
{
    public class PushNotificationRegistrationService : IPushNotificationRegistrationService
    {
        private readonly IDeviceService _deviceService;
        private readonly IPushNotificationService _pushNotificationService;
        private readonly IPushNotificationConsumerService _pushNotificationConsumerService;
        private readonly IPopupDialogService _popupDialogService;

        private string _channelId, _channelName, _channelDescription;

        public object PushNotificationToken => _pushNotificationConsumerService.PushNotificationToken;

        public PushNotificationRegistrationService(
            IPushNotificationConsumerService pushNotificationConsumerService,
            IPopupDialogService popupDialogService,
            IDeviceService deviceService,
            IPushNotificationService pushNotificationService)
        {
            _pushNotificationConsumerService = pushNotificationConsumerService;
            _popupDialogService = popupDialogService;
            _deviceService = deviceService;
            _pushNotificationService = pushNotificationService;
        }

        public Task<CanReceivePushNotificationsResult> CanReceivePushNotificationsAsync()
        {
            return _pushNotificationService.CanReceivePushNotificationsAsync();
        }

        public async Task EnableAsync()
        {
            CanReceivePushNotificationsResult state = await _pushNotificationService.CanReceivePushNotificationsAsync();

            // Permission is requested only while the state is NotKnown. Any other state, or a
            // request that is not granted, falls through to the push notification settings screen,
            // where the user can change the setting.
            if (state.State == PushNotificationEnabledState.NotKnown)
            {
                CanReceivePushNotificationsResult requestPushNotificationPermissionResult = await _pushNotificationService.RequestPushNotificationPermissionAsync();

                if (requestPushNotificationPermissionResult.State == PushNotificationEnabledState.Allowed)
                {
                    await _pushNotificationService.RegisterAsync(_channelId, _channelName, _channelDescription);
                    return;
                }
            }

            _pushNotificationService.DisplayPushNotificationSettings();
        }

        public async Task InitialiseAsync(string id, string name, string description = null)
        {
            _channelId = id;
            _channelName = name;
            _channelDescription = description;

            CanReceivePushNotificationsResult result;

            // On Android the permission is requested directly during initialisation; other
            // platforms only query the current state, so no prompt appears there.
            if (_deviceService.RuntimePlatform == RuntimePlatform.Android)
                result = await _pushNotificationService.RequestPushNotificationPermissionAsync();
            else
                result = await _pushNotificationService.CanReceivePushNotificationsAsync();

            if (result.State == PushNotificationEnabledState.Allowed)
            {
                await _pushNotificationService.RegisterAsync(_channelId, _channelName, _channelDescription);
            }
            else if (!string.IsNullOrWhiteSpace(result.ErrorMessage))
            {
                await _popupDialogService.ErrorAsync(result.ErrorMessage);
            }
        }
    }
}
