/*
 * Display model for a positive-length streak whose latest condition is not met. Besides the
 * milestone gap and the progress, it carries a required expiry count, which the factory takes from
 * the streak's ExpiresIn.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Models
{
    public class UnmaintainedStreak : StreakModelBase
    {
        public UnmaintainedStreak(int length, bool isFirstMilestone, int previousMilestone, int nextMilestone, int expiresIn,
            int intervalBetweenMilestones, int progressSincePreviousMilestone, LocalDate latestConditionMetStartDate, LocalDate? previousMilestoneMetDate) 
            : base(length, previousMilestone, nextMilestone, latestConditionMetStartDate, previousMilestoneMetDate)
        {
            IsFirstMilestone = isFirstMilestone;
            ExpiresIn = expiresIn;
            IntervalBetweenMilestones = intervalBetweenMilestones;
            ProgressSincePreviousMilestone = progressSincePreviousMilestone;
        }

        public bool IsFirstMilestone { get; }
        
        /// <summary>
        /// Non-nullable here, because the factory throws before construction if the streak's value
        /// is null.
        /// </summary>
        public int ExpiresIn { get; }
        
        public int IntervalBetweenMilestones { get; }
        
        public int ProgressSincePreviousMilestone { get; }
    }
}
