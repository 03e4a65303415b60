using NodaTime;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Models
{
    /// <summary>
    /// Snapshot of a member's streak; several members are nullable because the data behind them is
    /// not always available.
    /// </summary>
    public interface IStreak
    {
        /// <summary>
        /// Length of the current streak
        /// </summary>
        int Length { get; }

        /// <summary>
        /// Indicates in how many days the current streak will expire. null = unknown (only dates sometimes available)
        /// </summary>
        int? ExpiresIn { get; }

        /// <summary>
        /// Whether this is the first ever streak milestone
        /// </summary>
        bool IsFirstMilestone { get; }

        /// <summary>
        /// Previous streak milestone. null = not defined (only when first ever streak)
        /// </summary>
        int? PreviousMilestone { get; }

        /// <summary>
        /// Point in time when previous milestone was reached. null = unknown (only last streak length and current dates are available)
        /// </summary>
        LocalDate? PreviousMilestoneMetDate { get; }

        /// <summary>
        /// Next streak milestone to reach
        /// </summary>
        int? NextMilestone { get; }

        /// <summary>
        /// Whether next streak milestone has been reached already. null = unknown
        /// </summary>
        bool? HasReachedMilestone { get; }

        /// <summary>
        /// Whether latest streak condition has been met
        /// </summary>
        bool IsLatestStreakConditionMet { get; }

        /// <summary>
        /// Indicates if the streak condition has been met for the first time ever
        /// </summary>
        bool IsFirstEverConditionMet { get; }

        /// <summary>
        /// Provides the start date for the latest streak for evaluating the latest streak
        /// </summary>
        LocalDate LatestConditionMetStartDate { get; }
    }
}
