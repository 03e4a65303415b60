/*
 * Holds the switches for streak tiles and popups under achievements, in the same pattern as the
 * badge group. PopulateFeatureSwitchValuesAsync adds "Streaks" to the given parent path and checks
 * that path for dynamic enablement. Only then does it resolve ShowPopups and ShowTile, which the
 * properties read back by the same names; when the check fails, nothing is resolved here.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Achievements.FeatureSwitches
{
    public sealed class AchievementStreaksFeatureSwitches : FeatureSwitchBase, IAchievementStreaksFeatureSwitches, IGroupedFeatureSwitches
    {
        protected override string Parent => "Streaks";

        public bool ShowTile => GetSwitchValue("ShowTile");

        public bool ShowPopups => GetSwitchValue("ShowPopups");

        public AchievementStreaksFeatureSwitches(IFeatureSwitchDefaults featureSwitchDefaults,
                                                 IDynamicConfigService dynamicConfigService) : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowPopups");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowTile");
            }
        }
    }
}
