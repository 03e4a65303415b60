/*
 * Turns a member badge into localized text for the badge page. The string passed as the converter
 * parameter picks either the title or the description. Text comes from the translation service
 * under the AchievementBadgePageText group, and the key depends on whether the badge has an
 * achieved date.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Achievements.Badges.Models;
using QuaveRa.App.Member.Shared.Extensions;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Converters
{
    public class AchievementBadgePageTextConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public AchievementBadgePageTextConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null unless the bound value is a member badge and the parameter is a string.
            // Only Title and Description produce text; any other name also gives null.
            if (!(value is MemberAchievementBadge achievementBadge) || !(parameter is string property))
                return null;

            if (property == "Title")
            {
                return achievementBadge.AchievedOn.HasValue
                    ? GetBadgePageText("UnlockedAchievementTitle")
                    : GetBadgePageText("LockedAchievementTitle");
            }

            if (property == "Description")
            {
                string description = "";
                int minimumVisitCount = 0;

                // The description key depends on whether the badge is locked. With no visits
                // badge, the empty text is formatted with a count of zero.
                if (achievementBadge.Badge is NumberOfVisitsBadge numberOfVisitsBadge)
                {
                    description = achievementBadge.AchievedOn.HasValue
                        ? GetBadgePageText("NumberOfVisitsCongratulations")
                        : GetBadgePageText("NumberOfVisitsLocked");

                    minimumVisitCount = numberOfVisitsBadge.MinimumVisitCount;
                }

                // The badge threshold is passed to the GrammaticalNumberFormat extension, so a
                // 5-visit badge formats its text with 5.
                return description.GrammaticalNumberFormat(minimumVisitCount);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Text flows one way only, so binding back throws.
            throw new NotSupportedException();
        }

        private string GetBadgePageText(string key)
        {
            return _translationService.GetTranslation(key, "AchievementBadgePageText");
        }
    }
}
