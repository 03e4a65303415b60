/*
 * Maps a member badge to a resource chosen by its badge level, using the level/resource pairs in
 * LookupValues. Locked badges and values that are not badges fall back to DefaultValue.
 */
using System;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Member.Shared.Achievements.Badges.Models;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Converters
{
    public class BadgeResourceLookup
    {
        public AchievementBadgeLevels Level { get; set; }
        public object Resource { get; set; }
    }

    public class AchievementBadgeResourceConverter : IValueConverter
    {
        public object DefaultValue { get; set; }

        public BadgeResourceLookup[] LookupValues { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no lookup pairs configured the result is null, not DefaultValue.
            if (LookupValues == null || LookupValues.Length == 0)
                return null;

            if (value is MemberAchievementBadge badge)
            {
                // An unlocked badge takes the first pair with a matching level, so duplicate
                // levels resolve to the earlier entry. An unlocked badge whose level has no pair
                // gives null.
                return badge.AchievedOn.HasValue 
                    ? LookupValues.FirstOrDefault(x => x.Level == badge.Badge.Level)?.Resource
                    : DefaultValue;
            }

            return DefaultValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
