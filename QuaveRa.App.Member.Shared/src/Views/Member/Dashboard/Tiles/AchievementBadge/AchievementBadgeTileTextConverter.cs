/*
 * Turns a member's badge data into tile text for a binding, picking the text by the converter
 * parameter, either "Description" for the latest visit-count badge or "UpNext" for the next one.
 * Templates come from the translation service under the "AchievementBadgeTileText" section, and
 * the badge's minimum visit count is filled in with GrammaticalNumberFormat. The conversion only
 * goes one way, so ConvertBack throws.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Achievements.Badges.Models;
using QuaveRa.App.Member.Shared.Extensions;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AchievementBadge
{
    public class AchievementBadgeTileTextConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public AchievementBadgeTileTextConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public object Convert(object value,
                              Type targetType,
                              object parameter,
                              CultureInfo culture)
        {
            var achievement = value as MemberAchievementBadges;

            if (achievement != null)
            {
                // Once value is a badge model, the binding must supply a non-null parameter, since
                // ToString is called on it.
                if (parameter.ToString() == "Description")
                {
                    var latestAchievedBadge = achievement.LatestNumberOfVisitsBadge?.Badge;

                    if (latestAchievedBadge != null)
                    {
                        var templateText = GetText("NumberOfVisitsDescription");

                        return templateText.GrammaticalNumberFormat(latestAchievedBadge.MinimumVisitCount);
                    }
                }
                else if (parameter.ToString() == "UpNext")
                {
                    // Up-next text only appears once the member has earned a latest badge; with
                    // none, this falls through and returns null.
                    if (achievement.LatestNumberOfVisitsBadge?.Badge != null)
                    {
                        var upNextBadge = achievement.UpNextNumberOfVisitsBadge?.Badge;

                        if (upNextBadge != null)
                        {
                            var templateText = GetText("NumberOfVisitsUpNext");

                            return templateText.GrammaticalNumberFormat(upNextBadge.MinimumVisitCount);
                        }
                        else
                        {
                            // A latest badge with no next one means the member has reached the top
                            // visit badge, so the fixed completed text is shown.
                            return GetText("NumberOfVisitsCompleted");
                        }
                    }
                }
            }
            // Null is returned when value is not a badge model, the parameter matches neither key,
            // or the needed badge is missing.
            return null;
        }

        public object ConvertBack(
            object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private string GetText(string key)
        {
            return _translationService.GetTranslation(key, "AchievementBadgeTileText");
        }
    }
}
