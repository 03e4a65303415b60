/*
 * Converts an IStreak into a StreakModelBase, and the factory chooses its concrete type.
 */
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Factories
{
    public interface IStreakModelFactory
    {
        StreakModelBase GetStreakModel(IStreak streak);
    }
}
