/*
 * Display model for a streak whose latest condition is met and whose length is positive. It adds
 * the first-milestone flag, the gap between the surrounding milestones and the steps made since
 * the previous one.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Models
{
    public class MaintainedStreak : StreakModelBase
    {
        public MaintainedStreak(int length, bool isFirstMilestone, int previousMilestone, int nextMilestone, int intervalBetweenMilestones, int progressSincePreviousMilestone, LocalDate latestConditionMetStartDate, LocalDate? previousMilestoneMetDate) 
            : base(length, previousMilestone, nextMilestone, latestConditionMetStartDate, previousMilestoneMetDate)
        {
            IsFirstMilestone = isFirstMilestone;
            IntervalBetweenMilestones = intervalBetweenMilestones;
            ProgressSincePreviousMilestone = progressSincePreviousMilestone;
        }

        public bool IsFirstMilestone { get; }
        public int IntervalBetweenMilestones { get; }
        
        /// <summary>
        /// Length minus the previous milestone, so zero when the streak sits right on a milestone.
        /// </summary>
        public int ProgressSincePreviousMilestone { get; }
    }
}
