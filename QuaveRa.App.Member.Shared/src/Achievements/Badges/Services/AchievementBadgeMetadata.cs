/*
 * Lists the visits badge definitions at thresholds 1, 2, 5, 10, 25, 50, 75, 100 and 150. Bronze is
 * at 5, Silver at 50 and Gold at 150, with Black everywhere else.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Achievements.Badges.Models;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Services
{
    public static class AchievementBadgeMetadata
    {
        public static List<NumberOfVisitsBadge> NumberOfVisitsBadges
        {
            get
            {
                // A new list with new badge objects is built on every read, so callers may reorder
                // or change it without affecting other readers.
                return new List<NumberOfVisitsBadge>
                {
                    new NumberOfVisitsBadge(AchievementBadgeLevels.Black, 1),
                    new NumberOfVisitsBadge(AchievementBadgeLevels.Black, 2),
                    new NumberOfVisitsBadge(AchievementBadgeLevels.Bronze, 5),
                    new NumberOfVisitsBadge(AchievementBadgeLevels.Black, 10),
                    new NumberOfVisitsBadge(AchievementBadgeLevels.Black, 25),
                    new NumberOfVisitsBadge(AchievementBadgeLevels.Silver, 50),
                    new NumberOfVisitsBadge(AchievementBadgeLevels.Black, 75),
                    new NumberOfVisitsBadge(AchievementBadgeLevels.Black, 100),
                    new NumberOfVisitsBadge(AchievementBadgeLevels.Gold, 150)
                };
            }
        }
    }
}
