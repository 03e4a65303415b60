/*
 * Holds the member's visits badges in the order given. It derives the most recently earned badge
 * and the one to aim for next, and both are recomputed on every read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Models
{
    public class MemberAchievementBadges : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public List<MemberAchievementBadge> NumberOfVisitsBadges { get; }

        public MemberAchievementBadge LatestNumberOfVisitsBadge => GetLatestNumberOfVisitsBadge();

        public MemberAchievementBadge UpNextNumberOfVisitsBadge => GetUpNextNumberOfVisitsBadge();

        public MemberAchievementBadges(List<MemberAchievementBadge> numberOfVisitsBadges)
        {
            NumberOfVisitsBadges = numberOfVisitsBadges;
        }

        private MemberAchievementBadge GetLatestNumberOfVisitsBadge()
        {
            // Picks the highest threshold among achieved badges, and gives null when none is
            // achieved.
            return NumberOfVisitsBadges
                .OrderBy(o => o.Badge.MinimumVisitCount)
                .LastOrDefault(a => a.AchievedOn.HasValue);
        }

        private MemberAchievementBadge GetUpNextNumberOfVisitsBadge()
        {
            // When nothing is achieved, FindIndex gives -1, so up next becomes index 0, the first
            // badge. When the latest is the last entry, the result is null. This relies on the
            // list being in ascending threshold order, as the badge service builds it.
            var index = NumberOfVisitsBadges.FindIndex(a => a == LatestNumberOfVisitsBadge);
            var upNextIndex = ++index;
            
            return NumberOfVisitsBadges.Count > upNextIndex 
                ? NumberOfVisitsBadges[upNextIndex] 
                : null;
        }
    }
}
