/*
 * Achievements configuration model holding one streaks sub-settings object.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Achievements
{
    public class AchievementsConfig : IAchievementsConfig
    {
        public StreaksSubConfig Streaks { get; set; }
    }
}
