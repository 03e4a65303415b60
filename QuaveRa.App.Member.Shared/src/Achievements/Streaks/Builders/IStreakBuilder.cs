/*
 * Produces an IStreak asynchronously from no arguments, relying on its own dependencies.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Builders
{
    public interface IStreakBuilder
    {
        Task<IStreak> BuildAsync();
    }
}
