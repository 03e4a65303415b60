/*
 * Streak exception for a required value or argument that is null.
 */
namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Exceptions
{
    public class StreakArgumentNullException : StreakExceptionBase
    {
        public StreakArgumentNullException(string message) : base(message)
        {
        }
    }
}
