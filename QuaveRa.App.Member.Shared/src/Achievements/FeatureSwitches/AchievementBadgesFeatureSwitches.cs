/*
 * Holds the on/off switches for the badge features of achievements: the tile, the popups and the
 * sub-tab. PopulateFeatureSwitchValuesAsync extends the parent path it is given with the group
 * name "Badges". Only if that path is dynamically enabled does it resolve the three switches
 * against it. The properties then read the values back through GetSwitchValue.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Achievements.FeatureSwitches
{
    public sealed class AchievementBadgesFeatureSwitches : FeatureSwitchBase, IAchievementBadgesFeatureSwitches, IGroupedFeatureSwitches
    {
        protected override string Parent => "Badges";

        public bool ShowTile => GetSwitchValue("ShowTile");

        public bool ShowPopups => GetSwitchValue("ShowPopups");

        public bool ShowSubTab => GetSwitchValue("ShowSubTab");

        public AchievementBadgesFeatureSwitches(IFeatureSwitchDefaults featureSwitchDefaults, IDynamicConfigService dynamicConfigService) : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                // These names must match the ones the properties pass to GetSwitchValue, since
                // that is the only link between resolving a switch and reading it.
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowPopups");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowSubTab");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowTile");
            }
        }
    }
}
