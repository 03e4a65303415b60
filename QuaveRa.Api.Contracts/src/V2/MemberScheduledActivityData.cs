/*
 * The member's view of one scheduled activity. MemberScheduledActivityData wraps a
 * ScheduledActivityData, which carries a full GymData, and adds the member's booking id,
 * availability, cancellation and waiting list state. BookingData has no members, so any booking
 * body read into it keeps no data.
 */
namespace QuaveRa.Api.Contracts.V2
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using NodaTime;

    /// <summary>
    /// A scheduled activity as seen by the member: the activity, whether and how it can be
    /// booked, and the member's booking of it.
    /// </summary>
    public class MemberScheduledActivityData
    {
        [JsonProperty("bookingId")]
        public string BookingId { get; set; }

        [JsonProperty("scheduledActivity")]
        public ScheduledActivityData ScheduledActivity { get; set; }

        [JsonProperty("availability")]
        public AvailabilityData Availability { get; set; }

        [JsonProperty("isCancelled")]
        public bool IsCancelled { get; set; }

        /// <summary>
        /// Nullable: an absent or null JSON value gives null; otherwise the enum name is mapped
        /// through StringEnumConverter.
        /// </summary>
        [JsonProperty("cancelReason")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CancelReason? CancelReason { get; set; }

        /// <summary>
        /// Nullable, so null stays distinct from position 0.
        /// </summary>
        [JsonProperty("waitingListPosition")]
        public int? WaitingListPosition { get; set; }

        [JsonProperty("bookedActivityIds")]
        public List<string> BookedActivityIds { get; set; }
    }

    public class ScheduledActivityData
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("type")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ActivityType Type { get; set; }

        [JsonProperty("categoryName")]
        public string CategoryName { get; set; }

        [JsonProperty("calories")]
        public int Calories { get; set; }

        [JsonProperty("gym")]
        public GymData Gym { get; set; }

        /// <summary>
        /// ZonedDateTime can only be read with the NodaTime converters, such as JsonClientBase's
        /// settings built on the TZDB provider; plain Newtonsoft defaults fail on it.
        /// </summary>
        [JsonProperty("startDateTime")]
        public ZonedDateTime StartDateTime { get; set; }

        [JsonProperty("endDateTime")]
        public ZonedDateTime EndDateTime { get; set; }

        /// <summary>
        /// Sent alongside the start and end times; nothing here checks it against their difference.
        /// </summary>
        [JsonProperty("durationMinutes")]
        public int DurationMinutes { get; set; }

        [JsonProperty("instructorName")]
        public string InstructorName { get; set; }

        [JsonProperty("studio")]
        public string Studio { get; set; }

        /// <summary>
        /// A plain int, so a missing count reads as 0 and can't be told apart from no spaces left.
        /// </summary>
        [JsonProperty("availableSpaces")]
        public int AvailableSpaces { get; set; }

        [JsonProperty("waitingListCount")]
        public int WaitingListCount { get; set; }

        [JsonProperty("availableWaitingListSpaces")]
        public int AvailableWaitingListSpaces { get; set; }

        [JsonProperty("isGymSlotRequired")]
        public bool IsGymSlotRequired { get; set; }
    }

    /// <summary>
    /// A booking as the older booking calls name it (MemberBookingsData's appointment lists and
    /// the legacy booking client); no member of it is read.
    /// </summary>
    public class BookingData
    {
    }
}
