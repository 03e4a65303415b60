/*
 * Maps a session summary type to the translated page title for that summary. Each of the four enum
 * members has its own translation key in the session summary text section. Any other enum value,
 * or input that is not this enum, returns null.
 */
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Enums;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Activity.Summary.Converters
{
    public class SessionSummaryPageTitleConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public SessionSummaryPageTitleConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is SessionSummaryType sessionSummaryType)
            {
                // Each key is the member name followed by Title. A new enum member needs both a
                // case here and a matching translation, or the title is null.
                switch (sessionSummaryType)
                {
                    case SessionSummaryType.GymVisits:
                        return GetTranslation("GymVisitsTitle");
                    case SessionSummaryType.GymActivities:
                        return GetTranslation("GymActivitiesTitle");
                    case SessionSummaryType.TrainingWorkouts:
                        return GetTranslation("TrainingWorkoutsTitle");
                    case SessionSummaryType.WorkoutTime:
                        return GetTranslation("WorkoutTimeTitle");
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// All titles come from the same translation section that the month header texts use.
        /// </summary>
        private string GetTranslation(string key)
        {
            return _translationService.GetTranslation(key, "SessionSummaryText");
        }
    }
}
