/*
 * Holds two session summaries, one overall and one for this week.
 */
namespace QuaveRa.App.Member.Shared.AppModels.GymSessions
{
    public sealed class GymSessionsSummary
    {
        public SessionsSummary Total { get; set; }

        public SessionsSummary ThisWeek { get; set; }
    }
}
