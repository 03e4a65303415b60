/*
 * Locates a scheduled workout by member plan, week and day identifiers plus the week's start date.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    public class TrainingWorkoutReference
    {
        public string MemberPlanId { get; set; }

        public string WeekId { get; set; }

        public string DayId { get; set; }

        public LocalDate ScheduledWeekStart { get; set; }
    }
}
