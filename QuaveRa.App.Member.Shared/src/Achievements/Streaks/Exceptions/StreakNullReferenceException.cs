/*
 * Streak exception type for null-reference failures, carrying only a message through the shared
 * base.
 */
namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Exceptions
{
    public class StreakNullReferenceException : StreakExceptionBase
    {
        public StreakNullReferenceException(string message)
            : base(message)
        {
        }
    }
}
