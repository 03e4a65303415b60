/*
 * Takes a StreakModelBase to log; because it returns void, callers cannot await it.
 */
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Services
{
    public interface IStreakLoggingService
    {
        void LogStreak(StreakModelBase streak);
    }
}
