using System;

namespace QuaveRa.App.Member.Contracts.Models
{
    /// <summary>
    /// Average duration is split into whole hours and leftover minutes. For example, 95 minutes
    /// becomes 1 and 35.
    /// </summary>
    public class ActivitySummaryModel
    {
        public int TotalVisits { get; set; }

        public int AverageDurationHours { get; set; }

        public int AverageDurationMinutes { get; set; }

        public int TotalClasses { get; set; }

        public DateTime LastRefreshed { get; set; }

        /// <summary>
        /// Exists because sometimes the response isn't valid and receiving a null triggers various checks
        /// which aren't valid for the scenario where you have no data.
        /// </summary>
        public bool NoData { get; set; }
    }
}
