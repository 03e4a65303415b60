/*
 * Member session contracts: two lists of sessions, plus a summary that holds the same
 * SessionsSummaryData shape twice, once for the whole range and once for this week.
 */
namespace QuaveRa.Api.Contracts.V2
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using NodaTime;

    /// <summary>
    /// The member's gym visits and attended activities in a date range, with totals.
    /// </summary>
    public class MemberGymSessionsData
    {
        [JsonProperty("visits")]
        public List<GymVisitSessionData> Visits { get; set; }

        /// <summary>
        /// Null, not empty, when the JSON has no activities property.
        /// </summary>
        [JsonProperty("activities")]
        public List<GymActivitySessionData> Activities { get; set; }

        [JsonProperty("summary")]
        public GymSessionsSummaryData Summary { get; set; }
    }

    public class GymSessionsSummaryData
    {
        [JsonProperty("total")]
        public SessionsSummaryData Total { get; set; }

        [JsonProperty("thisWeek")]
        public SessionsSummaryData ThisWeek { get; set; }
    }
}
