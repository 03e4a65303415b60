using NodaTime;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Models
{
    /// <summary>
    /// Result of evaluating a streak condition over one inclusive date range.
    /// </summary>
    public interface IConditionResult
    {
        /// <summary>
        /// Start date of a period of consecutive dates
        /// </summary>
        LocalDate Start { get; }
        /// <summary>
        /// End date of a period of consecutive dates
        /// </summary>
        LocalDate End { get; }
        /// <summary>
        /// Timestamp when the condition was met
        /// </summary>
        LocalDateTime? MetTimestamp { get; }
        /// <summary>
        /// Indicates if the condition was met across the period of consecutive dates
        /// </summary>
        bool IsMet { get; }
        /// <summary>
        /// Indicates if the streak condition has been met for the first time
        /// </summary>
        bool IsFirstEverConditionMet { get; }
    }
}
