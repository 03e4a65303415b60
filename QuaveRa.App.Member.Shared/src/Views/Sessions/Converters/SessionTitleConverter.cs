/*
 * Produces the title shown for a session. Gym visits get a localized morning, afternoon or evening
 * title chosen from the hour of their start time. Any other session shows its own Name, and
 * non-session values give null. The three title strings are resolved through the translation
 * service when the converter is created.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Sessions.Converters
{
    [ResourceClass(Category = "MemberActivityPageText")]
    public class SessionTitleConverter : IValueConverter
    {
        [ResourceString]
        private readonly string _workoutTitleMorning;

        [ResourceString]
        private readonly string _workoutTitleAfternoon;

        [ResourceString]
        private readonly string _workoutTitleEvening;
        
        public SessionTitleConverter(ITranslationService translationService)
        {
            translationService.ResolveProperties(this);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                // The gym visit case comes before the general Session case, so visits get a
                // time-of-day title instead of their Name.
                case GymVisitSession session:
                    return FormatVisitSession(session);
                    
                case Session session:
                    return session.Name;
                    
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private string FormatVisitSession(GymVisitSession session)
        {
            // Only the hour of the start time is used, so minutes never move a session across a
            // boundary.
            var time = session.StartTime.TimeOfDay.Hour;
            // Example: 11 gives morning, 12 gives afternoon, 17 gives afternoon, and 18 or later
            // gives evening.
            if (time >= 0 && time < 12)
            {
                return _workoutTitleMorning;
            }

            if (time >= 12 && time < 18)
            {
                return _workoutTitleAfternoon;
            }

            return _workoutTitleEvening;
        }
    }
}
