using System.Threading.Tasks;
using NodaTime;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Calculators.Conditions
{
    /// <summary>
    /// Used to to evaluate if a streak condition has been met within a date range
    /// </summary>
    public interface IStreakConditionCalculator
    {
        /// <summary>
        /// Run once before the first call to Evaluate
        /// </summary>
        Task InitializeAsync();

        /// <summary>
        /// Determines if the streak condition is met between two dates, inclusively.
        /// </summary>
        /// <param name="start">Start date</param>
        /// <param name="end">End date</param>
        /// <returns>The date range start, end and and whether the condition was met for that range</returns>
        IConditionResult Evaluate(LocalDate start, LocalDate end);
    }
}
