/*
 * Builds the subtitle line for a home workout video from two translated format strings in the
 * HomeWorkoutText category. The first format turns DurationMinutes into duration text. The second
 * combines that text, the category's display name and the value of the first "Instructor" tag. Any
 * value that is not a VideoDataUI gives null.
 */
using System;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Video;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class HomeWorkoutSubtitleConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        private const string CategoryTagKey = "Category";
        private const string InstructorTagKey = "Instructor";

        public HomeWorkoutSubtitleConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value is VideoDataUI video)
            {
                var durationFormat = _translationService.GetTranslation("WorkoutDuration", "HomeWorkoutText", false, false, false);
                // For example, DurationMinutes 30 fills {0} of the WorkoutDuration format, and the
                // resulting text is then passed on as the subtitle's first argument.
                var duration = string.Format(durationFormat, video.DurationMinutes);

                var subtitleFormat = _translationService.GetTranslation("HomeWorkoutSubtitle", "HomeWorkoutText", false, false, false);
                // Arguments are, in order, the duration text, the category display name and the
                // instructor tag value. A missing category, tag list or instructor tag gives an
                // empty string, so the format never receives null for them.
                var subtitle = string.Format(subtitleFormat, duration, video.Category?.DisplayName ?? "", video.Tags?.FirstOrDefault(t => t.Key == InstructorTagKey)?.Value ?? "");

                return subtitle;
            }
            else
            {
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
