/*
 * Totals across sessions: a count of activities, a count of visits and a total duration.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.AppModels.GymSessions
{
    public sealed class SessionsSummary
    {
        public int Activities { get; set; }

        public int Visits { get; set; }

        public Duration Duration { get; set; }
    }
}
