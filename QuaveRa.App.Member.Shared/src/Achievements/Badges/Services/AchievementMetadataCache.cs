/*
 * Exposes the static badge definitions through the cache interface, handing out a fresh list on
 * every read.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Achievements.Badges.Models;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Services
{
    public class AchievementMetadataCache : IAchievementMetadataCache
    {
        public List<NumberOfVisitsBadge> NumberOfVisitsBadges => AchievementBadgeMetadata.NumberOfVisitsBadges;
    }
}
