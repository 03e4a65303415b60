/*
 * Works out which visits badges a member has earned from gym session history, and tracks which
 * ones have been surfaced. Sessions are fetched between the configured achievements start date and
 * the current business day, both fixed when the service is constructed. Each metadata badge is
 * then matched to the visit that reached its threshold. The popup methods read and update the
 * shown-popup ids in member settings. The tile method records the first day a badge tile was shown
 * so that it can expire after a configured number of days.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using NodaTime;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Achievements.Badges.Models;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Services
{
    public class AchievementBadgeService : IAchievementBadgeService
    {
        private readonly IAchievementMetadataCache _achievementMetadataCache;
        private readonly ICachedGymSessionsClient _gymSessionsClient;
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly ITrackingAppCenterService _trackingAppCenterService;

        /// <summary>
        /// _toDate is captured once, so a long-lived instance keeps using the day it was created
        /// on.
        /// </summary>
        private readonly LocalDate _fromDate;
        private readonly LocalDate _toDate;

        private readonly int _showAchievementTileMaxDays;

        public AchievementBadgeService(
            IAppConfiguration appConfiguration,
            IAchievementMetadataCache achievementMetadataCache,
            ICachedGymSessionsClient gymSessionsClient,
            IDateProvider dateProvider,
            IMemberSettingsProvider memberSettingsProvider,
            ITrackingAppCenterService trackingAppCenterService)
        {
            _achievementMetadataCache = achievementMetadataCache;
            _gymSessionsClient = gymSessionsClient;
            _memberSettingsProvider = memberSettingsProvider;
            _trackingAppCenterService = trackingAppCenterService;

            _fromDate = appConfiguration.AchievementsStartDate;
            _toDate = dateProvider.GetCurrentBusinessDay().ToLocalDate();

            _showAchievementTileMaxDays = appConfiguration.ShowAchievementTileMaxDays;
        }

        /// <summary>
        /// Every call fetches sessions again through the cached client and rebuilds the whole badge
        /// list.
        /// </summary>
        public async Task<MemberAchievementBadges> GetMemberAchievementBadges()
        {
            var gymSessions =
                await _gymSessionsClient.GetMemberGymSessionsAsync(_fromDate, _toDate);

            var numberOfVisitsBadges = GetNumberOfVisitsBadges(gymSessions);

            return new MemberAchievementBadges(numberOfVisitsBadges);
        }

        public async Task<MemberAchievementBadge> GetLatestUnlockedAchievementForPopup()
        {
            var achievements = await GetMemberAchievementBadges();

            // A member with no earned badge gets null.
            if (achievements?.LatestNumberOfVisitsBadge == null)
                return null;

            var settings = await _memberSettingsProvider.GetSettingsAsync();

            var achievementBadge = achievements.LatestNumberOfVisitsBadge;
            // Returns the latest badge only if its id is not yet recorded as shown. Once a higher
            // badge is earned, an earlier unshown badge is never offered.
            var badge = settings.UnlockedAchievementsPopupShown.Contains(achievementBadge.Badge.GetBadgeId())
                ? null
                : achievementBadge;

            _trackingAppCenterService.TrackCustomEvent("GetLatestUnlockedAchievementForPopup", new Dictionary<string, string>
            {
                { "BadgeNumber", achievementBadge.Badge.GetBadgeId() },
                { "HasBadgeBeenShown", badge == null ? "false" : "true" }
            });

            return badge;
        }

        /// <summary>
        /// Adds the badge id to the shown list once; the Contains check keeps repeated calls from
        /// adding duplicates.
        /// </summary>
        public Task UpdateUnlockedAchievementPopupShown(MemberAchievementBadge badge)
        {
            var achievementBadgeId = badge.Badge.GetBadgeId();

            _trackingAppCenterService.TrackCustomEvent("UpdateUnlockedAchievementPopupShown", new Dictionary<string, string>
            {
                { "BadgeNumber", achievementBadgeId},
                { "HasBadgeBeenShown", "true" }
            });

            return _memberSettingsProvider.UpdateSettingsAsync(s =>
            {
                if (!s.UnlockedAchievementsPopupShown.Contains(achievementBadgeId))
                    s.UnlockedAchievementsPopupShown.Add(achievementBadgeId);
            });
        }

        /// <summary>
        /// The first call for a newly latest badge stores today as its first shown date and returns
        /// true. Later calls return true while the first date plus the configured days is on or
        /// after today; for example, with 3 days and a first date of the 10th, the tile shows
        /// through the 13th.
        /// </summary>
        public async Task<bool> ShouldShowLatestUnlockedAchievementTile()
        {
            var achievements = await GetMemberAchievementBadges();

            if (achievements?.LatestNumberOfVisitsBadge == null)
                return false;

            var achievementBadgeId = achievements.LatestNumberOfVisitsBadge.Badge.GetBadgeId();
            var settings = await _memberSettingsProvider.GetSettingsAsync();

            if (settings.UnlockedAchievementsShownTimestamps.TryGetValue(achievementBadgeId, out var firstShownDate))
            {
                return firstShownDate.PlusDays(_showAchievementTileMaxDays) >= _toDate;
            }

            // The key check inside the update keeps an existing first date if one was stored since
            // settings were read.
            await _memberSettingsProvider.UpdateSettingsAsync(s =>
            {
                if (!s.UnlockedAchievementsShownTimestamps.ContainsKey(achievementBadgeId))
                    s.UnlockedAchievementsShownTimestamps.Add(achievementBadgeId, _toDate);
            });

            _trackingAppCenterService.TrackCustomEvent(achievementBadgeId);

            return true;
        }

        private List<MemberAchievementBadge> GetNumberOfVisitsBadges(MemberGymSessions memberGymSessions)
        {
            var memberAchievementBadges = new List<MemberAchievementBadge>();

            // Visits are sorted by start time so that the Nth entry is the Nth visit. With no
            // visits list, an empty list is returned and no badges are listed at all.
            var gymVisitSessions = memberGymSessions?.Visits?.OrderBy(o => o.StartTime).ToArray();

            if (gymVisitSessions == null)
                return memberAchievementBadges;

            // Both the summary total and the number of returned visits must reach a threshold. The
            // second check keeps the array index below within range.
            var totalVisitCount = memberGymSessions?.Summary?.Total.Visits ?? 0;
            var sessionVisitsCount = memberGymSessions?.Visits?.Count ?? 0;

            var orderedNumberOfVisitsBadges = _achievementMetadataCache.NumberOfVisitsBadges
                .OrderBy(o => o.MinimumVisitCount);

            foreach (var numberOfVisitsBadge in orderedNumberOfVisitsBadges)
            {
                LocalDateTime? achievedOn = null;

                if (totalVisitCount >= numberOfVisitsBadge.MinimumVisitCount &&
                    sessionVisitsCount >= numberOfVisitsBadge.MinimumVisitCount)
                {
                    // The badge counts as earned at the end of the visit that reached the
                    // threshold. For example, for 5 visits, a fifth visit starting at 18:00 and
                    // lasting 90 minutes gives 19:30.
                    var gymVisitSession = gymVisitSessions[numberOfVisitsBadge.MinimumVisitCount - 1];

                    achievedOn = gymVisitSession.StartTime
                        .PlusMilliseconds((int) gymVisitSession.Duration.TotalMilliseconds);
                }

                // Badges not yet reached are still added with a null date, so the list holds every
                // metadata badge in ascending threshold order.
                var memberAchievementBadge =
                    new MemberAchievementBadge(numberOfVisitsBadge, achievedOn);

                memberAchievementBadges.Add(memberAchievementBadge);
            }

            return memberAchievementBadges;
        }
    }
}
