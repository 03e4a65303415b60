/*
 * Immutable record of a milestone popup display: which milestone it was, the zoned time it was
 * shown and the start date of the period in which the milestone was reached.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Models
{
    public class StreakMilestonePopupShown
    {
        public StreakMilestonePopupShown(int milestone, ZonedDateTime shownDateTime, LocalDate milestonePeriodStartDate)
        {
            Milestone = milestone;
            ShownDateTime = shownDateTime;
            MilestonePeriodStartDate = milestonePeriodStartDate;
        }

        public int Milestone { get; }
        public ZonedDateTime ShownDateTime { get; }
        public LocalDate MilestonePeriodStartDate { get; }
    }
}
