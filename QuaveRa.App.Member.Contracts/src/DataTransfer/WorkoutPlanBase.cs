/*
 * Holds the summary fields shared by workout plans: a string id, titles, a duration in minutes,
 * summary text and two free-status flags.
 */
namespace QuaveRa.App.Member.Contracts.DataTransfer
{
    public class WorkoutPlanBase
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public int DurationMinutes { get; set; }
        public string Summary { get; set; }
        public bool IsFree { get; set; }
        public bool IsFreeBadgeVisible { get; set; }
    }
}
