/*
 * Single entry point that returns the current streak already shaped as a StreakModelBase.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Managers
{
    public interface IStreakManager
    {
        Task<StreakModelBase> GetStreakAsync();
    }
}
