/*
 * Turns a scheduled activity, or a gym's attendance data, into AccessibilityInfo; callers pick the
 * method that matches the item, such as a gym slot, a waiting-list entry or a booked activity.
 */
using System;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models;

namespace QuaveRa.App.Member.Shared.Accessibility
{
    public interface IAccessibilityInfoProvider
    {
        AccessibilityInfo GetGymSlotInfo(MemberScheduledActivity item);

        AccessibilityInfo GetActivityInfo(MemberScheduledActivity item);

        AccessibilityInfo GetWaitingListActivityInfo(MemberScheduledActivity item);

        AccessibilityInfo GetBookedActivityInfo(MemberScheduledActivity item);

        /// <summary>
        /// Also takes the weekday, a gym string, the data's load state and a closed flag, so it can
        /// describe a gym even when no figures are available.
        /// </summary>
        AccessibilityInfo GetGymAttendanceInfo(DayOfWeek day, PeopleInGym data, string gym, PeopleInGymStates state, bool closed);
    }
}
