/*
 * Decides when to ask the member for an app store rating by counting app sessions stored in member
 * settings. LogAppSession appends the current business date-time as a session, and
 * ShowAppStoreFeedback checks those sessions against thresholds read from app configuration. When
 * they are met, it records the prompt, clears the sessions and asks the platform for a review. The
 * first prompt uses distinct-day and session-count thresholds, and later prompts use the day span
 * between the first and last session. Both public methods reload the settings into a shared field
 * that the private checks read.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Member.Shared.Services.Feedback
{
    public class AppStoreFeedbackService : IAppStoreFeedbackService
    {
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly IDateProvider _dateProvider;
        private readonly IRateAndReviewService _rateAndReviewService;

        private readonly int _minimumDistinctDaysFirstPrompt;
        private readonly int _minimumSessionCountFirstPrompt;
        private readonly int _minimumDistinctDaysNextPrompt;
        private readonly int _minimumSessionCountNextPrompt;
        private readonly int _appSessionBufferMinutes;
        /// <summary>
        /// Lets only one ShowAppStoreFeedback run at a time, so two callers cannot both pass the
        /// check and prompt twice; LogAppSession does not take this lock.
        /// </summary>
        private readonly SemaphoreSlim _promptLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Settings snapshot read by the private criteria methods; each public method reloads it
        /// before calling them.
        /// </summary>
        private MemberSettings _memberSettings;

        public AppStoreFeedbackService(
            IMemberSettingsProvider memberSettingsProvider,
            IDateProvider dateProvider,
            IRateAndReviewService rateAndReviewService,
            IAppConfiguration appConfiguration)
        {
            _memberSettingsProvider = memberSettingsProvider;
            _dateProvider = dateProvider;
            _rateAndReviewService = rateAndReviewService;

            _minimumDistinctDaysFirstPrompt = appConfiguration.AppStoreFeedbackPrompt.MinimumDistinctDays;
            _minimumSessionCountFirstPrompt = appConfiguration.AppStoreFeedbackPrompt.MinimumSessionCount;
            _minimumDistinctDaysNextPrompt = appConfiguration.AppStoreFeedbackPrompt.MinimumDistinctDaysForNextPrompt;
            _minimumSessionCountNextPrompt = appConfiguration.AppStoreFeedbackPrompt.MinimumSessionCountForNextPrompt;
            _appSessionBufferMinutes = appConfiguration.AppStoreFeedbackPrompt.AppSessionBufferMinutes;
        }

        public async Task<bool> ShowAppStoreFeedback()
        {
            await _promptLock.WaitAsync();

            try
            {
                _memberSettings = await _memberSettingsProvider.GetSettingsAsync();

                if (LoggedAppSessionMeetsPromptCriteria())
                {
                    // Saving before the review prompt resets the state: with one prompt recorded,
                    // later checks use the next-prompt thresholds and start counting again from
                    // zero sessions.
                    _memberSettings = await _memberSettingsProvider.UpdateSettingsAsync(s =>
                    {
                        s.AppStoreFeedbackPrompts.Clear();
                        s.AppStoreFeedbackPrompts.Add(LocalDateTime.FromDateTime(_dateProvider.GetCurrentBusinessDateTime()));
                        s.LoggedAppSessions.Clear();
                    });

                    await _rateAndReviewService.PromptReviewAsync();

                    return true;
                }

                return false;
            }
            finally
            {
                _promptLock.Release();
            }
        }

        public async Task LogAppSession()
        {
            _memberSettings = await _memberSettingsProvider.GetSettingsAsync();

            var todayLocalDateTime = LocalDateTime.FromDateTime(_dateProvider.GetCurrentBusinessDateTime());

            // Skips logging once the criteria are already met, and also skips a session within the
            // buffer of one already logged today. With a 30-minute buffer at 10:00, a session
            // logged at 09:45 blocks logging but one at 09:15 does not.
            if (LoggedAppSessionMeetsPromptCriteria() ||
                _memberSettings.LoggedAppSessions.Any(x => x.Date == todayLocalDateTime.Date && x.TimeOfDay > todayLocalDateTime.TimeOfDay.PlusMinutes(-_appSessionBufferMinutes)))
            {
                return;
            }

            _memberSettings = await _memberSettingsProvider.UpdateSettingsAsync(s => s.LoggedAppSessions.Add(todayLocalDateTime));
        }

        private bool LoggedAppSessionMeetsPromptCriteria()
        {
            return _memberSettings.AppStoreFeedbackPrompts.Count == 0
                ? LoggedAppSessionsMeetFirstPromptCriteria()
                : LoggedAppSessionsMeetNextPromptCriteria();
        }

        private bool LoggedAppSessionsMeetFirstPromptCriteria()
        {
            return _memberSettings.LoggedAppSessions.Select(x => x.Date).Distinct().Count() >= _minimumDistinctDaysFirstPrompt
                   && _memberSettings.LoggedAppSessions.Count >= _minimumSessionCountFirstPrompt;
        }

        private bool LoggedAppSessionsMeetNextPromptCriteria()
        {
            if (_memberSettings.LoggedAppSessions.Count < 2)
            {
                return false;
            }

            var firstLoggedSession = _memberSettings.LoggedAppSessions.First();

            // Sessions are appended in time order, so First and Last give the span. The local
            // values are read as UTC and the span is rounded up: Monday 09:00 to Wednesday 10:00
            // is about 2.04 days, which gives 3.
            var dayDifference = Math.Ceiling(_memberSettings.LoggedAppSessions.Last().InUtc().Minus(firstLoggedSession.InUtc()).TotalDays);

            return dayDifference >= _minimumDistinctDaysNextPrompt
                   && _memberSettings.LoggedAppSessions.Count >= _minimumSessionCountNextPrompt;
        }
    }
}
