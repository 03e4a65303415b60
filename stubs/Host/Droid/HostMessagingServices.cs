// Stand-ins for the Braze SDK services (session, events, content cards, in-app messages, push token) and Android's push permission: no cards, no messages, nothing granted.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.DataTransfer;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.PushNotifications;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;

namespace QuaveRa.Host.Droid
{
    /// <summary>No Braze SDK here: the user it would attribute events to is kept, nothing is sent.</summary>
    public class BrazeService : IBrazeService
    {
        private const string LoggedOffUserId = "LOGGED_OFF_USER_DROID";

        public string UserId { get; private set; }

        public void Init()
        {
        }

        public void Login(string userId) => UserId = userId;

        public void Logout() => UserId = LoggedOffUserId;

        public void SetCustomAttribute(string attribute, string value)
        {
        }
    }

    /// <summary>Events go nowhere: there is no Braze server.</summary>
    public class BrazeEventService : IBrazeEventService
    {
        public void PostEvent(string name)
        {
        }

        public void PostEvent(string name, UserEventProperties properties)
        {
        }
    }

    /// <summary>The device holds no content cards: every refresh finds none.</summary>
    public class BrazeContentCardService : IBrazeContentCardService
    {
        public int BadgeCount { get; set; }

        public Action UpdateHandler { get; set; }

        public Task RefreshAsync() => Task.CompletedTask;

        public Task<List<IContentCard>> GetCardsAsync() => Task.FromResult(new List<IContentCard>());

        public void LogDisplayed()
        {
        }

        public void LogCardClicked(IContentCard contentCard)
        {
        }

        public void LogCardImpression(IContentCard contentCard)
        {
        }

        public void LogCardDismissed(IContentCard contentCard)
        {
            if (contentCard is ContentCardModel card)
            {
                card.IsDismissed = true;
            }
        }

        public void LogCardRead(IContentCard contentCard)
        {
            if (contentCard is ContentCardModel card)
            {
                card.IsRead = true;
            }
        }
    }

    /// <summary>Counts disable requests as the device does (blocked until the first Enable); no message is ever pending.</summary>
    public class BrazeInAppMessageService : IBrazeInAppMessageService
    {
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private int _disabledCount = 1;

        public BrazeInAppMessageService(IBrazeService brazeService, IFeatureSwitchProvider featureSwitchProvider)
        {
            _featureSwitchProvider = featureSwitchProvider;
            brazeService.Init();
        }

        public bool IsEnabled => _featureSwitchProvider.Braze.ShowPopupMessages && _disabledCount == 0;

        public void ShowPendingMessages()
        {
        }

        public void Disable() => Interlocked.Increment(ref _disabledCount);

        public void Enable() => Interlocked.Decrement(ref _disabledCount);
    }

    /// <summary>No Firebase here: the device gets no push token and handles no pushed message.</summary>
    public class BrazePushNotificationConsumerService : IPushNotificationConsumerService
    {
        public object PushNotificationToken { get; private set; }

        public void RegisterDeviceToken(object token) => PushNotificationToken = token;

        public bool HandledReceivedMessage(object message) => false;

        public void Init()
        {
        }
    }

    /// <summary>Push permission as on a fresh device whose user never grants it: not known until asked, then denied.</summary>
    public class PushNotificationService : IPushNotificationService
    {
        public Task<CanReceivePushNotificationsResult> CanReceivePushNotificationsAsync()
            => Task.FromResult(new CanReceivePushNotificationsResult { State = HostDevice.PushPermission });

        public Task<CanReceivePushNotificationsResult> RequestPushNotificationPermissionAsync()
        {
            HostDevice.Record("Push permission requested");
            HostDevice.PushPermission = PushNotificationEnabledState.Denied;
            return CanReceivePushNotificationsAsync();
        }

        public void DisplayPushNotificationSettings() => HostDevice.Record("Push notification settings opened");

        public Task RegisterAsync(string channelId, string channelName, string channelDescription)
        {
            HostDevice.Record($"Notification channel: {channelId} {channelName}");
            return Task.CompletedTask;
        }
    }
}
