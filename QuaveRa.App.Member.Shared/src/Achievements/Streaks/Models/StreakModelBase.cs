/*
 * Common immutable shape for the three streak display models. Among its integers only
 * PreviousMilestone is nullable, because preliminary streaks pass none, while NextMilestone is
 * always set.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Models
{
    public class StreakModelBase
    {
        public int Length { get; }
        
        public int? PreviousMilestone { get; }
        
        public int NextMilestone { get; }
        
        public LocalDate LatestConditionMetStartDate { get; }
        
        /// <summary>
        /// Date part of the met timestamp of the condition at the previous milestone, or null.
        /// </summary>
        public LocalDate? PreviousMilestoneMetDate { get; }

        public StreakModelBase(int length, int? previousMilestone, int nextMilestone, LocalDate latestConditionMetStartDate, LocalDate? previousMilestoneMetDate)
        {
            Length = length;
            PreviousMilestone = previousMilestone;
            NextMilestone = nextMilestone;
            LatestConditionMetStartDate = latestConditionMetStartDate;
            PreviousMilestoneMetDate = previousMilestoneMetDate;
        }
    }
}
