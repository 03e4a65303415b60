/*
 * Exposes cached visit-count badge metadata as a list that is read synchronously.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Achievements.Badges.Models;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Services
{
    public interface IAchievementMetadataCache
    {
        List<NumberOfVisitsBadge> NumberOfVisitsBadges { get; }
    }
}
