using System;
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.App.Member.Shared.Cache.New.Assistants;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Common.Contracts.DataTransfer;
using QuaveRa.App.Common.Contracts.Caching;

namespace QuaveRa.App.Member.Shared.Services.Tracking.UserEvents
{
    /// <summary>
    /// Sends member events only when the switch for the event's type is on; EventType.Other is
    /// always sent.
    /// </summary>
    public class UserEventService : IUserEventService
    {
        private readonly IBrazeEventService _brazeEventService;
        private readonly ICacheAssistant _cacheAssistant;
        private readonly IBrazeService _brazeService;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;

        public UserEventService(
            IBrazeEventService brazeEventService,
            ICacheAssistant cacheAssistant,
            IBrazeService brazeService,
            IFeatureSwitchProvider featureSwitchProvider)
        {
            _brazeEventService = brazeEventService;
            _cacheAssistant = cacheAssistant;
            _brazeService = brazeService;
            _featureSwitchProvider = featureSwitchProvider;
        }

        /// <summary>
        /// Used to post events to Braze
        /// </summary>
        /// <param name="userEventType"></param>
        /// <param name="properties"> Optional </param>
        public void PostEvent(UserEventType userEventType, UserEventProperties properties = null)
        {
            if (IsEventFeatureSwitchEnabled(userEventType.EventType))
            {
                PostEventPrivate(userEventType.EventName, properties);
            }
        }
        
        /// <summary>
        /// Use to post events to Braze with distinction by a unique. Use if the event is multi-threaded and there
        /// are risks of duplicates when posting events.
        /// </summary>
        /// <param name="userEventType"></param>
        /// <param name="hashKey"></param>
        /// <param name="properties"></param>
        public async Task PostEvent(UserEventType userEventType, string hashKey, UserEventProperties properties = null)
        {
            // Without a key the event cannot be told apart from earlier sends, so nothing is
            // posted at all.
            if (string.IsNullOrWhiteSpace(hashKey)) return;
            
            if (IsEventFeatureSwitchEnabled(userEventType.EventType))
            {
                // The post runs only as the value factory for hashKey; when the key is already
                // cached the event is not sent again. The cached value is the send time, so a key
                // blocks repeats for the Year profile.
                await _cacheAssistant.GetFromLocalCache(
                    hashKey, 
                    CacheProfile.Year, 
                    () => Task.FromResult(PostEventPrivate(userEventType.EventName, properties)),
                    false
                );
            }
        }

        /// <summary>
        /// Used for setting some custom attributes on the device for the user.
        /// This is used in the app mainly to aid in specific use assistance
        /// </summary>
        /// <param name="attribute">A specific attribute (Key) that is being set</param>
        /// <param name="value">Should be business related custom properties</param>
        public void SetCustomAttribute(string attribute, string value)
        {
            // Both checks throw before anything reaches the messaging service, so a blank key or
            // value never sets an attribute.
            if (string.IsNullOrWhiteSpace(attribute))
                throw new ArgumentNullException("attribute can not be null or whitespace");

            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentNullException("value can not be null or whitespace");

            _brazeService.SetCustomAttribute(attribute, value);
        }

        /// <summary>
        /// Returns the local send time, or null when the name is blank and nothing is sent.
        /// </summary>
        private LocalDateTime? PostEventPrivate(string name, UserEventProperties properties = null)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;

            // Properties are passed only when given, so a null never reaches the overload that
            // takes them.
            if (properties == null)
                _brazeEventService.PostEvent(name);
            else
                _brazeEventService.PostEvent(name, properties);

            return LocalDateTime.FromDateTime(DateTime.Now);
        }

        private bool IsEventFeatureSwitchEnabled(EventType eventType)
        {
            switch (eventType)
            {
                case EventType.Viewed:
                    return _featureSwitchProvider.Braze.Events.EnableViewed;
                case EventType.UserInteraction:
                    return _featureSwitchProvider.Braze.Events.EnableUserInteraction;
                case EventType.Other:
                    return true;
                default:
                    // An EventType added without a matching case throws here on every post of that
                    // type, including posts keyed by hashKey.
                    throw new ArgumentNullException($"EventType ({eventType}) not mapped to Feature Switch");
            }
        }
    }
}
