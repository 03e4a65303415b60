/*
 * One booking or bookable activity as shown in the app, pairing the scheduled activity and its
 * availability with UI state, the attached action and an optional linked gym slot.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Actions.Activity;
using QuaveRa.App.Member.Shared.Enums.Bookings;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Models;

namespace QuaveRa.App.Member.Shared.AppModels.Bookings
{
    public class MemberScheduledActivity
    {
        public string BookingId { get; set; }
        public ScheduledActivity ScheduledActivity { get; set; }
        public Availability Availability { get; set; }
        public bool IsCancelled { get; set; }
        public CancelReason? CancelReason { get; set; }
        public int? WaitingListPosition { get; set; }
        public IList<string> BookedActivityIds { get; set; }
        public bool IsNoActivitiesPlaceholder { get; set; }
        public MemberScheduledActivity BookedGymSlot { get; set; }

        /// <summary>
        /// Joins the start date as yyyy-MM-dd, the name and the UI state with hyphens and
        /// upper-cases the result with invariant culture; reading it or IsGymSlot needs
        /// ScheduledActivity to be set.
        /// </summary>
        public string AutomationId => $"{ScheduledActivity.StartDateTime:yyyy-MM-dd}-{ScheduledActivity.Name}-{UIState}"
            .ToUpperInvariant();

        public AccessibilityInfo Accessibility { get; set; }
        public ActivityUIState UIState { get; set; }
        public IScheduledActivityAction Action { get; set; }
        public bool IsUpdating { get; set; }

        public bool IsGymSlot => ScheduledActivity.Type == ActivityType.GymSlot;
    }
}
