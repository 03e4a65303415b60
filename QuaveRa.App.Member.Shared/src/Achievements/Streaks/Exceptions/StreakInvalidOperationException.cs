/*
 * Streak exception for a call or object state that breaks a streak rule.
 */
namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Exceptions
{
    public class StreakInvalidOperationException : StreakExceptionBase
    {
        public StreakInvalidOperationException(string message) : base(message)
        {
        }
    }
}
