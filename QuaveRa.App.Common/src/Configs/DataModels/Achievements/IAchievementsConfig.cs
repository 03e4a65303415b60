/*
 * Contract for achievements settings, typed with the concrete StreaksSubConfig class.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Achievements
{
    public interface IAchievementsConfig
    {
        StreaksSubConfig Streaks { get; set; }
    }
}
