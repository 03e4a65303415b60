/*
 * Extends the base workout plan summary with image, level, total duration and weekly schedule
 * text, plus whether the plan was purchased.
 */
namespace QuaveRa.App.Member.Contracts.DataTransfer
{
    public class WorkoutPlan : WorkoutPlanBase
    {
        public string Image { get; set; }
        public string Level { get; set; }
        public string TotalDuration { get; set; }
        public string WeeklySchedule { get; set; }
        public bool Purchased { get; set; }
    }
}
