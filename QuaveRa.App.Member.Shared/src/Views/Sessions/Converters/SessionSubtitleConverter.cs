/*
 * Builds a one-line subtitle for a bound session object from a localized duration text and a
 * localized type label. The constructor passes the instance to the translation service to resolve
 * its resource-marked fields. Convert sends session values to FormatSubtitle and returns null for
 * anything else. FormatSubtitle picks the type label and format template from the concrete session
 * type, and FormatActivityDuration picks one of six duration templates. Converting back throws.
 */
using System;
using System.Globalization;
using NodaTime;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.Models.Sessions;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Sessions.Converters
{
    [ResourceClass(Category = "MemberActivityPageText")]
    public class SessionSubtitleConverter : IValueConverter
    {
        [ResourceString]
        private readonly string _gymVisit;

        [ResourceString]
        private readonly string _gymClass;
        
        [ResourceString]
        private readonly string _digitalClass;

        [ResourceString]
        private readonly string _individualWorkout;

        [ResourceString]
        private readonly string _subtitleFormatEstimated;

        [ResourceString]
        private readonly string _subtitleFormat;

        /// <summary>
        /// Six duration templates indexed by FormatActivityDuration: 0/1 for two or more hours, 2/3
        /// for one hour, 4/5 for zero hours, with the odd index used when the minutes part is
        /// exactly 1.
        /// </summary>
        [ResourceString(Length = 6)]
        private readonly string[] _duration;

        public SessionSubtitleConverter(ITranslationService translationService)
        {
            translationService.ResolveProperties(this);
        }
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case Session session:
                    return FormatSubtitle(session);
                default:
                    return null;
            }
        }
        
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private string FormatSubtitle(Session session)
        {
            string durationString = FormatActivityDuration(session.Duration);
            
            // Stays empty when the session matches none of the cases, so the type slot of the
            // template is filled with an empty string.
            string subtitleType = string.Empty;
            // Only gym visits can switch to the estimated template; every other session type keeps
            // this default.
            string subtitleText = _subtitleFormat;

            switch (session)
            {
                case GymActivitySession _:
                    subtitleType = _gymClass;
                    break;
                
                case GymVisitSession gymVisitSession:
                    subtitleType = _gymVisit;
                    subtitleText = gymVisitSession.IsDurationEstimated ? _subtitleFormatEstimated : _subtitleFormat;
                    break;

                case TrainingPlanSession trainingPlanSession:
                    // The label here comes from the session's own goal name rather than a resource
                    // string.
                    subtitleType = trainingPlanSession.SelectedGoalName;
                    break;

                case IndividualWorkoutSession _:
                    subtitleType = _individualWorkout;
                    break;

                case DigitalClassSession _:
                    subtitleType = _digitalClass;
                    break;
            }

            // Each template receives the duration text as argument 0 and the type label as
            // argument 1.
            return string.Format(subtitleText, durationString, subtitleType);
        }

        private string FormatActivityDuration(Duration duration)
        {
            // Example: 1 hour 1 minute gives 1 + 2 = 3; 0 hours 1 minute gives 1 + 4 = 5; 2 hours
            // 30 minutes stays at 0.
            int index = duration.Minutes == 1 ? 1 : 0;
            if (duration.Hours == 0)
            {
                index += 4;
            }
            else if (duration.Hours == 1)
            {
                index += 2;
            }

            return string.Format(_duration[index], duration.Hours, duration.Minutes);
        }
    }
}
