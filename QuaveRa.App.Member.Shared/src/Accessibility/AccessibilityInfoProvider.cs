/*
 * Turns booking and gym attendance models into pairs of a name and a help text. Each public method
 * picks the translation keys, and the private helpers format dates and times in the current
 * culture. Every text comes from one GetTranslation call with the fixed category, with the values
 * passed as arguments.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models;

namespace QuaveRa.App.Member.Shared.Accessibility
{
    /// <summary>
    /// Builds the screen reader texts of booking items and of the gym attendance graph from the
    /// translations of the AccessibilityInfoText category: the name says what the item is, the
    /// help text its state.
    /// </summary>
    public class AccessibilityInfoProvider : IAccessibilityInfoProvider
    {
        private const string Category = "AccessibilityInfoText";

        private readonly ITranslationService _translationService;

        public AccessibilityInfoProvider(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public AccessibilityInfo GetGymSlotInfo(MemberScheduledActivity item)
        {
            var activity = item.ScheduledActivity;
            // The help key appends the UIState value's name to "State", so each value needs a
            // matching translation; GetActivityInfo builds its key the same way.
            return new AccessibilityInfo
            {
                Name = Translate("GymSlotName", FormatDate(activity.StartDateTime), FormatTime(activity.StartDateTime),
                    FormatTime(activity.EndDateTime), activity.Gym?.Name),
                HelpText = Translate($"State{item.UIState}")
            };
        }

        public AccessibilityInfo GetActivityInfo(MemberScheduledActivity item)
        {
            return new AccessibilityInfo
            {
                Name = GetActivityName(item),
                HelpText = Translate($"State{item.UIState}")
            };
        }

        public AccessibilityInfo GetWaitingListActivityInfo(MemberScheduledActivity item)
        {
            return new AccessibilityInfo
            {
                Name = GetActivityName(item),
                HelpText = Translate("WaitingListPosition", item.WaitingListPosition)
            };
        }

        public AccessibilityInfo GetBookedActivityInfo(MemberScheduledActivity item)
        {
            return new AccessibilityInfo
            {
                Name = GetActivityName(item),
                HelpText = Translate("Booked")
            };
        }

        public AccessibilityInfo GetGymAttendanceInfo(DayOfWeek day, PeopleInGym data, string gym, PeopleInGymStates state, bool closed)
        {
            string helpText;
            // Closed is checked first and wins over any state. Only DataAvailable with data
            // reports counts, and a missing total or capacity is passed as 0. DataAvailable
            // without data falls to the last branch and asks for "GymAttendanceDataAvailable".
            if (closed)
            {
                helpText = Translate("GymAttendanceClosed");
            }
            else if (state == PeopleInGymStates.DataAvailable && data != null)
            {
                helpText = Translate("GymAttendancePeople", data.TotalPeopleInGym ?? 0, data.MaximumCapacity ?? 0);
            }
            else
            {
                helpText = Translate($"GymAttendance{state}");
            }

            return new AccessibilityInfo
            {
                Name = Translate("GymAttendanceName", gym, CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(day)),
                HelpText = helpText
            };
        }

        /// <summary>
        /// The three activity methods share this, so their names match; a missing gym passes null
        /// as the last argument.
        /// </summary>
        private string GetActivityName(MemberScheduledActivity item)
        {
            var activity = item.ScheduledActivity;
            return Translate("ActivityName", activity.Name, FormatDate(activity.StartDateTime), FormatTime(activity.StartDateTime),
                activity.DurationMinutes, activity.InstructorName, activity.Gym?.Name);
        }

        private string Translate(string key, params object[] args) => _translationService.GetTranslation(key, Category, args);

        /// <summary>
        /// These are NodaTime patterns formatted with the current culture. The date gives the full
        /// day name, the day number without padding and the full month name. "HH:mm" gives 24-hour
        /// time, so 9:05 pm shows as "21:05".
        /// </summary>
        private static string FormatDate(NodaTime.ZonedDateTime dateTime) => dateTime.ToString("dddd d MMMM", CultureInfo.CurrentCulture);

        private static string FormatTime(NodaTime.ZonedDateTime dateTime) => dateTime.ToString("HH:mm", CultureInfo.CurrentCulture);
    }
}
