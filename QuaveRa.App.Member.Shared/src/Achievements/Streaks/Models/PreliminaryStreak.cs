/*
 * Display model for a zero-length streak: it passes a null previous milestone to the base and adds
 * an optional expiry and a flag for the first-ever met condition.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Models
{
    public class PreliminaryStreak: StreakModelBase
    {
        public PreliminaryStreak(int length, int nextMilestone, int? expiresIn, bool isFirstPreliminaryStreak, LocalDate conditionMetPeriodStartDate, LocalDate? previousMilestoneMetDate) 
            : base(length, null, nextMilestone, conditionMetPeriodStartDate, previousMilestoneMetDate)
        {
            ExpiresIn = expiresIn;
            IsFirstPreliminaryStreak = isFirstPreliminaryStreak;
        }

        public int? ExpiresIn { get; }

        public bool IsFirstPreliminaryStreak { get; }
    }
}
