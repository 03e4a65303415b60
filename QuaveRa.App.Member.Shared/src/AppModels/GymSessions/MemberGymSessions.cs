/*
 * Holds a member's gym visits and activities and derives figures from them.
 */
using System.Collections.Generic;
using System.Linq;
using NodaTime;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.GymSessions
{
    public sealed class MemberGymSessions
    {
        public IList<GymVisitSession> Visits { get; set; } = new List<GymVisitSession>();

        public IList<GymActivitySession> Activities { get; set; } = new List<GymActivitySession>();
        
        /// <summary>
        /// Visits of 30 and 60 minutes average to 45 minutes; null or empty Visits give zero.
        /// </summary>
        public Duration AverageDuration 
            => Visits?.Any() == true ? Duration.FromMinutes(Visits.Average(x => x.Duration.TotalMinutes)) : Duration.Zero;

        /// <summary>
        /// Counts activities of any type but GymSlot; a null Activities list makes this throw.
        /// </summary>
        public int TotalActivitiesWithoutGymSlots 
            => Activities.Count(x => x.Type != ActivityType.GymSlot);

        public GymSessionsSummary Summary { get; set; }
    }
}
