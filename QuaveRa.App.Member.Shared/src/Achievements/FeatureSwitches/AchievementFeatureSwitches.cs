/*
 * Groups the achievement switches and passes work down to the badge and streak groups it holds as
 * children. Populating checks the name "Achievements" alone for dynamic enablement, without the
 * parents argument. Only when that check passes does each child populate itself, in turn, with
 * that name as its parent path, so the children resolve beneath it. Clearing removes this object's
 * in-memory switches first and then each child's.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Achievements.FeatureSwitches
{
    public sealed class AchievementFeatureSwitches : FeatureSwitchBase, IAchievementFeatureSwitches, IGroupedFeatureSwitches
    {
        protected override string Parent => "Achievements";

        public IAchievementBadgesFeatureSwitches Badges { get; }

        public IAchievementStreaksFeatureSwitches Streaks { get; }

        public AchievementFeatureSwitches(IFeatureSwitchDefaults featureSwitchDefaults,
                                          IDynamicConfigService dynamicConfigService,
                                          IAchievementBadgesFeatureSwitches achievementBadgesFeatureSwitches,
                                          IAchievementStreaksFeatureSwitches streaks) : base(dynamicConfigService, featureSwitchDefaults)
        {
            // The children are handed in rather than created, so the instances populated and
            // cleared here are the same ones callers read through Badges and Streaks.
            Badges = achievementBadgesFeatureSwitches;
            Streaks = streaks;
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // If the achievements tab is enabled, populate badges and streaks
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                await Badges.PopulateFeatureSwitchValuesAsync(Parent);
                await Streaks.PopulateFeatureSwitchValuesAsync(Parent);
            }
        }

        public override void ClearInMemoryFeatureSwitches()
        {
            base.ClearInMemoryFeatureSwitches();
            Badges.ClearInMemoryFeatureSwitches();
            Streaks.ClearInMemoryFeatureSwitches();
        }
    }
}
