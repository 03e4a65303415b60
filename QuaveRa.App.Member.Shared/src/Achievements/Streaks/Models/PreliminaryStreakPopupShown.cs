/*
 * Immutable record of when the preliminary streak popup was shown, with the start date of the
 * streak period it was shown for.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Models
{
    public class PreliminaryStreakPopupShown
    {
        public PreliminaryStreakPopupShown(ZonedDateTime shownDateTime, LocalDate streakPeriodStartDate)
        {
            ShownDateTime = shownDateTime;
            StreakPeriodStartDate = streakPeriodStartDate;
        }

        public ZonedDateTime ShownDateTime { get; }
        public LocalDate StreakPeriodStartDate { get; }
    }
}
