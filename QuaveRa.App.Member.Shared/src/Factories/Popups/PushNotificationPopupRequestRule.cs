using System.Linq;
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Providers.AppWideSettings;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.PushNotifications;
using Prism.AppModel;
using Prism.Services;

namespace QuaveRa.App.Member.Shared.Factories.Popups
{
    /// <summary>
    /// Decides whether to show the push opt-in page. It tracks the NotKnown and Denied states
    /// separately, each with its own session log and a prompt history of at most MaximumPromptCount
    /// entries.
    /// </summary>
    public class PushNotificationPopupRequestRule : IPopupRequestRule
    {
        /// <summary>
        /// Once a state's prompt list holds this many entries, new sessions for that state stop
        /// being logged and LoggedAppSessionMeetsPromptCriteria returns false.
        /// </summary>
        private const int MaximumPromptCount = 2;
        private readonly ICommonFeatureSwitchService _commonFeatureSwitchService;
        private readonly IDeviceService _deviceService;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly IDateProvider _dateProvider;
        private readonly IPushNotificationRegistrationService _pushNotificationRegistrationService;
        private readonly int _minimumDistinctDays;
        private readonly int _minimumSessionCount;
        private readonly int _appSessionBufferMinutes;
        /// <summary>
        /// Cached settings. The helpers below assume LogAppSession or RecordOptInPageHasBeenShown
        /// has filled this in earlier in the same Run.
        /// </summary>
        private MemberSettings _memberSettings;

        public int Priority => WellKnownPopupPriorities.PushNotifications;

        public PushNotificationPopupRequestRule(ICommonFeatureSwitchService commonFeatureSwitchService,
            IDeviceService deviceService, IGlobalSettingsProvider globalSettingsProvider,
            IMemberSettingsProvider memberSettingsProvider, IDateProvider dateProvider,
            IPushNotificationRegistrationService pushNotificationRegistrationService,
            IAppConfiguration appConfiguration)
        {
            _commonFeatureSwitchService = commonFeatureSwitchService;
            _deviceService = deviceService;
            _globalSettingsProvider = globalSettingsProvider;
            _memberSettingsProvider = memberSettingsProvider;
            _dateProvider = dateProvider;
            _pushNotificationRegistrationService = pushNotificationRegistrationService;
            _minimumDistinctDays = appConfiguration.PushNotificationOptInPrompt.MinimumDistinctDays;
            _minimumSessionCount = appConfiguration.PushNotificationOptInPrompt.MinimumSessionCount;
            _appSessionBufferMinutes =
                appConfiguration.PushNotificationOptInPrompt.AppSessionBufferMinutes;
        }

        public async Task<IPopupRequest> Run()
        {
            // if feature switch isn't on just return
            if (!_commonFeatureSwitchService.EnablePushNotifications)
            {
                return null;
            }

            // if not on iOS don't bother
            if (_deviceService.RuntimePlatform != RuntimePlatform.iOS)
            {
                return null;
            }

            var shouldShowOptInPage = false;

            // if we're in our first app session ever then show the page
            if (_globalSettingsProvider.IsFirstSessionSinceInstall)
            {
                // On the first session nothing is logged or recorded, so this prompt is not
                // counted against MaximumPromptCount.
                shouldShowOptInPage = true;
            }
            else
            {
                // figure out if we've met the criteria to show the opt in page
                shouldShowOptInPage = await ShouldShowOptInPage();

                if (shouldShowOptInPage)
                {
                    // the page is going to be shown, log that the page was shown on the current app session date
                    await RecordOptInPageHasBeenShown();
                }
            }

            // if page should be shown return a push request for it
            return shouldShowOptInPage ? new NavigationPopupRequest("PushNotificationOptInPage", null) : null;
        }

        /// <summary>
        /// Logs the session first so the criteria check sees today's session in the counts.
        /// </summary>
        private async Task<bool> ShouldShowOptInPage()
        {
            // log that an app session has been completed for push opt in purposes
            await LogAppSession();

            // now see if the app has met the criteria to show the page
            return await LoggedAppSessionMeetsPromptCriteria();
        }

        /// <summary>
        /// Loads settings into _memberSettings. That is a precondition for every criteria helper,
        /// which read it without reloading.
        /// </summary>
        private async Task LogAppSession()
        {
            // get member settings
            _memberSettings = await _memberSettingsProvider.GetSettingsAsync();
            
            // get current business date
            var todayLocalDateTime = LocalDateTime.FromDateTime(_dateProvider.GetCurrentBusinessDateTime());

            // get whether the user already prefers push notifications
            var result = await _pushNotificationRegistrationService.CanReceivePushNotificationsAsync();

            // depending on whether the user has previously given a preference record this session as being logged
            switch (result.State)
            {
                case PushNotificationEnabledState.NotKnown:
                    // don't do anything if we already reached a decision on whether or not to show the page
                    if (_memberSettings.PushNotificationNoPreferencePrompts.Count < MaximumPromptCount && !await LoggedAppSessionMeetsPromptCriteria())
                    {
                        // don't clog up storage by spamming a bunch while the user trying uses the app delay so just work out if the time
                        // of day is within the same time of day as the previous recordings (if not just delay until after the buffer delay)
                        // i.e. if it's currently 09:45 and the previous logged app session was 09:42 then this session won't be recorded,
                        // but if it was 09:38 then it would be recorded and then stored
                        if (_memberSettings.LoggedAppSessionsWithNoPushNotificationPreference.Any(x =>
                            x.Date == todayLocalDateTime.Date && x.TimeOfDay >
                            todayLocalDateTime.TimeOfDay.PlusMinutes(-_appSessionBufferMinutes)) == false)
                        {
                            // The updated settings are kept so the criteria check below sees the
                            // new session.
                            _memberSettings =
                                await _memberSettingsProvider.UpdateSettingsAsync(s =>
                                    s.LoggedAppSessionsWithNoPushNotificationPreference.Add(todayLocalDateTime));
                        }
                    }

                    break;
                
                case PushNotificationEnabledState.Denied:
                    // don't do anything if we already reached a decision on whether or not to show the page
                    if (_memberSettings.PushNotificationDeniedPreferencePrompts.Count < MaximumPromptCount && !await LoggedAppSessionMeetsPromptCriteria())
                    {
                        // don't clog up storage by spamming a bunch while the user trying uses the app delay so just work out if the time
                        // of day is within the same time of day as the previous recordings (if not just delay until after the buffer delay)
                        // i.e. if it's currently 09:45 and the previous logged app session was 09:42 then this session won't be recorded,
                        // but if it was 09:38 then it would be recorded and then stored
                        if (_memberSettings.LoggedAppSessionsWithDeniedPushNotificationPreference.Any(x =>
                            x.Date == todayLocalDateTime.Date && x.TimeOfDay >
                            todayLocalDateTime.TimeOfDay.PlusMinutes(-_appSessionBufferMinutes)) == false)
                        {
                            // The updated settings are kept so the criteria check below sees the
                            // new session.
                            _memberSettings = await _memberSettingsProvider.UpdateSettingsAsync(s =>
                                s.LoggedAppSessionsWithDeniedPushNotificationPreference.Add(todayLocalDateTime));
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Only the 0 and 1 prompt cases can pass, so at most two prompts are ever shown per state.
        /// </summary>
        private async Task<bool> LoggedAppSessionMeetsPromptCriteria()
        {
            // get whether the user already prefers push notifications
            var result = await _pushNotificationRegistrationService.CanReceivePushNotificationsAsync();

            // set out whether the caller is meant to show the page
            if (result.State == PushNotificationEnabledState.NotKnown)
            {
                if (_memberSettings.PushNotificationNoPreferencePrompts.Count == 0)
                {
                    return await LoggedAppSessionsMeetFirstPromptCriteria();
                }

                if (_memberSettings.PushNotificationNoPreferencePrompts.Count == 1)
                {
                    return await LoggedAppSessionsMeetSecondPromptCriteria();
                }
            }
            else if (result.State == PushNotificationEnabledState.Denied)
            {
                if (_memberSettings.PushNotificationDeniedPreferencePrompts.Count == 0)
                {
                    return await LoggedAppSessionsMeetFirstPromptCriteria();
                }

                if (_memberSettings.PushNotificationDeniedPreferencePrompts.Count == 1)
                {
                    return await LoggedAppSessionsMeetSecondPromptCriteria();
                }
            }

            // never meet the requirements
            return false;
        }

        private async Task<bool> LoggedAppSessionsMeetFirstPromptCriteria()
        {
            // get whether the user already prefers push notifications
            var result = await _pushNotificationRegistrationService.CanReceivePushNotificationsAsync();
            
            // if user hasn't selected yet please show the page
            if (result.State == PushNotificationEnabledState.NotKnown)
            {
                // On the first NotKnown prompt the counts are skipped, so it is shown as soon as
                // any prior session exists.
                return true;
            }

            // number of distinct days that the app has been opened (i.e. didn't 
            // try and reopen the app a bunch of times within a couple of hours)
            var distinctDays = _memberSettings.LoggedAppSessionsWithDeniedPushNotificationPreference
                .Select(x => x.Date).Distinct().Count();

            // number of sessions that the app has been opened in total
            var sessions = _memberSettings.LoggedAppSessionsWithDeniedPushNotificationPreference.Count;

            // set out whether the caller is meant to show the page
            var returnValue = distinctDays >= _minimumDistinctDays && sessions >= _minimumSessionCount;
            return returnValue;
        }
        
        private async Task<bool> LoggedAppSessionsMeetSecondPromptCriteria()
        {
            // get whether the user already prefers push notifications
            var result = await _pushNotificationRegistrationService.CanReceivePushNotificationsAsync();
            
            // the first prompt was the no preference one so use that collection
            if (result.State == PushNotificationEnabledState.NotKnown)
            {
                // get the first page prompt date time
                var firstPromptDateTime = _memberSettings.PushNotificationNoPreferencePrompts.First();

                // filter out recorded app sessions to only be those since the first prompt
                var appSessionsAfterFirstPrompt = _memberSettings.LoggedAppSessionsWithNoPushNotificationPreference.Where(x => x > firstPromptDateTime).ToList();
            
                // number of distinct days that the app has been opened (i.e. didn't 
                // try and reopen the app a bunch of times within a couple of hours)
                var distinctDays = appSessionsAfterFirstPrompt.Select(x => x.Date).Distinct().Count();

                // number of sessions that the app has been opened in total
                var sessions = appSessionsAfterFirstPrompt.Count;

                // set out whether the caller is meant to show the page
                var returnValue = distinctDays >= _minimumDistinctDays && sessions >= _minimumSessionCount;
                return returnValue;
            }
            
            // otherwise the first prompt was the denied one so use that collection
            else
            {
                // get the first page prompt date time
                var firstPromptDateTime = _memberSettings.PushNotificationDeniedPreferencePrompts.First();

                // filter out recorded app sessions to only be those since the first prompt
                var appSessionsAfterFirstPrompt = _memberSettings.LoggedAppSessionsWithDeniedPushNotificationPreference.Where(x => x > firstPromptDateTime).ToList();

                // number of distinct days that the app has been opened (i.e. didn't 
                // try and reopen the app a bunch of times within a couple of hours)
                var distinctDays = appSessionsAfterFirstPrompt.Select(x => x.Date).Distinct().Count();

                // number of sessions that the app has been opened in total
                var sessions = appSessionsAfterFirstPrompt.Count;

                // set out whether the caller is meant to show the page
                var returnValue = distinctDays >= _minimumDistinctDays && sessions >= _minimumSessionCount;
                return returnValue;
            }
        }

        /// <summary>
        /// Reloads settings and appends the prompt time under the current state. Every state other
        /// than NotKnown is recorded as Denied.
        /// </summary>
        private async Task RecordOptInPageHasBeenShown()
        {
            // get member settings
            _memberSettings = await _memberSettingsProvider.GetSettingsAsync();

            // get whether the user already prefers push notifications
            var result = await _pushNotificationRegistrationService.CanReceivePushNotificationsAsync();

            switch (result.State)
            {
                case PushNotificationEnabledState.NotKnown:
                    _memberSettings = await _memberSettingsProvider.UpdateSettingsAsync(
                        s => s.PushNotificationNoPreferencePrompts.Add(
                            LocalDateTime.FromDateTime(_dateProvider.GetCurrentBusinessDateTime())));
                    break;

                default:
                    _memberSettings = await _memberSettingsProvider.UpdateSettingsAsync(
                        s => s.PushNotificationDeniedPreferencePrompts.Add(
                            LocalDateTime.FromDateTime(_dateProvider.GetCurrentBusinessDateTime())));
                    break;
            }
        }
    }
}
