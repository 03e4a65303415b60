/*
 * Supplies the current streak model. The IStreak is fetched from the in-memory cache under a fixed
 * key and the Streaks.BuildStreak profile, with the builder's BuildAsync as the value source. The
 * model factory then converts it, and the model is logged before it is returned.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Builders;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Factories;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Services;
using QuaveRa.App.Member.Shared.Cache.New.Assistants;
using QuaveRa.App.Member.Shared.WellKnown;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Managers
{
    public class StreakManager : IStreakManager
    {
        /// <summary>
        /// Fixed key, so every call reads and writes the same cached streak entry.
        /// </summary>
        private const string StreakCacheKey = "StreakBuilderBuildAsync";
        private readonly IStreakBuilder _streakBuilder;
        private readonly IStreakModelFactory _streakModelFactory;
        private readonly ICacheAssistant _cacheAssistant;
        private readonly IStreakLoggingService _streakLoggingService;
        
        public StreakManager(IStreakBuilder streakBuilder, IStreakModelFactory streakModelFactory, ICacheAssistant cacheAssistant, IStreakLoggingService streakLoggingService)
        {
            _streakBuilder = streakBuilder;
            _streakModelFactory = streakModelFactory;
            _cacheAssistant = cacheAssistant;
            _streakLoggingService = streakLoggingService;
        }

        public async Task<StreakModelBase> GetStreakAsync()
        {
            var streak = await _cacheAssistant.GetFromMemoryCache<IStreak>(
                StreakCacheKey,
                WellKnownCacheProfiles.Streaks.BuildStreak,
                async () => await _streakBuilder.BuildAsync(),
                false);

            // The factory returns null for a null streak, and that null is still logged and
            // returned.
            var streakModel = _streakModelFactory.GetStreakModel(streak);
            
            _streakLoggingService.LogStreak(streakModel);
            
            return streakModel;
        }
    }
}
