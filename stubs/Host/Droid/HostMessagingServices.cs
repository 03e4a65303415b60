// Stand-ins for the Braze SDK services (session, events, content cards, in-app messages, push token) and Android's push permission: cards synced from the content-card server at the Braze.Endpoint setting, no in-app messages, nothing granted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using NodaTime;
using QuaveRa.App.Common.Configs;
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

    /// <summary>
    /// The Braze SDK's content cards: a refresh syncs the cards of the user <see cref="BrazeService.Login"/> was given from
    /// the content-card server at the Braze.Endpoint setting, then raises UpdateHandler; reads and dismissals are kept on
    /// the synced cards and sent back to the server. Does nothing when no Braze switch is on, as on the device.
    /// </summary>
    public class BrazeContentCardService : IBrazeContentCardService
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly IBrazeService _brazeService;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private (string User, List<JObject> Cards) _synced;

        public BrazeContentCardService(IBrazeService brazeService, IAppConfiguration appConfiguration, IFeatureSwitchProvider featureSwitchProvider)
        {
            _brazeService = brazeService;
            _appConfiguration = appConfiguration;
            _featureSwitchProvider = featureSwitchProvider;
            if (IsBrazeContentCardsEnabled)
            {
                brazeService.Init();
            }
        }

        private bool IsBrazeContentCardsEnabled => _featureSwitchProvider.Braze.IsAnySwitchEnabled;

        private string UserId => (_brazeService as BrazeService)?.UserId;

        public int BadgeCount { get; set; }

        public Action UpdateHandler { get; set; }

        public async Task RefreshAsync()
        {
            var user = UserId;
            if (!IsBrazeContentCardsEnabled || user == null)
            {
                return;
            }

            string json;
            try
            {
                json = await Http.GetStringAsync(CardsUrl(user)).ConfigureAwait(false);
            }
            catch (HttpRequestException)
            {
                // As the SDK's sync: a failed one keeps the cards synced before and reports no update.
                return;
            }

            _synced = (user, JArray.Parse(json).Cast<JObject>().ToList());
            UpdateHandler?.Invoke();
        }

        /// <summary>The synced cards of the current user, mapped as the device maps Braze's card types (others are skipped).</summary>
        public Task<List<IContentCard>> GetCardsAsync()
        {
            var synced = _synced;
            var cards = IsBrazeContentCardsEnabled && synced.User != null && synced.User == UserId ? synced.Cards : new List<JObject>();
            return Task.FromResult(cards.Select(Map).Where(card => card != null).ToList());
        }

        public void LogDisplayed()
        {
        }

        public void LogCardClicked(IContentCard contentCard)
        {
        }

        public void LogCardImpression(IContentCard contentCard)
        {
        }

        public void LogCardDismissed(IContentCard contentCard) => Keep(contentCard, "dismissed", card => card.IsDismissed = true);

        public void LogCardRead(IContentCard contentCard) => Keep(contentCard, "viewed", card => card.IsRead = true);

        /// <summary>Sets the flag on the model and on the synced card, and sends it to the server for the next starts.</summary>
        private void Keep(IContentCard contentCard, string flag, Action<ContentCardModel> set)
        {
            if (!(contentCard is ContentCardModel card))
            {
                return;
            }

            set(card);
            var synced = _synced;
            var cached = synced.User == UserId ? synced.Cards?.Find(c => (string)c["id"] == card.Id) : null;
            if (cached != null)
            {
                cached[flag] = true;
                var body = new JObject { ["id"] = card.Id, [flag] = true }.ToString();
                _ = Http.PostAsync(CardsUrl(synced.User), new StringContent(body, Encoding.UTF8, "application/json"));
            }
        }

        private string CardsUrl(string user) => $"{_appConfiguration.Braze.Endpoint.TrimEnd('/')}/content-cards/{Uri.EscapeDataString(user)}";

        private static IContentCard Map(JObject card)
        {
            ContentCardModel model;
            switch ((string)card["type"])
            {
                case "Banner":
                    model = new BannerCardModel { AspectRatio = 1f / (float)card["aspectRatio"], ImageUrl = (string)card["imageUrl"] };
                    break;
                case "ShortNews":
                    model = new ClassicCardModel { ImageUrl = (string)card["imageUrl"], Title = (string)card["title"], Description = (string)card["description"], UrlText = (string)card["domain"] };
                    break;
                case "CaptionedImage":
                    model = new ImageCardModel
                    {
                        AspectRatio = 1f / (float)card["aspectRatio"], ImageUrl = (string)card["imageUrl"],
                        Title = (string)card["title"], Description = (string)card["description"], UrlText = (string)card["domain"]
                    };
                    break;
                case "TextAnnouncement":
                    model = new ClassicCardModel { Title = (string)card["title"], Description = (string)card["description"], UrlText = (string)card["domain"] };
                    break;
                default:
                    return null;
            }

            model.Created = FromUnixTimestamp((long)card["created"]);
            model.Expires = FromUnixTimestamp((long)card["expiresAt"]);
            model.Extras = card["extras"]?.ToObject<Dictionary<string, string>>();
            model.Id = (string)card["id"];
            model.Url = (string)card["url"];
            model.IsPinned = (bool)card["pinned"];
            model.IsRead = (bool)card["viewed"];
            model.IsDismissed = (bool)card["dismissed"];
            model.IsExternalUrl = model.Url?.StartsWith("http", StringComparison.InvariantCultureIgnoreCase) ?? false;
            return model;
        }

        private static LocalDateTime FromUnixTimestamp(long seconds) =>
            new ZonedDateTime(Instant.FromUnixTimeSeconds(seconds), DateTimeZoneProviders.Tzdb.GetSystemDefault()).LocalDateTime;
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
