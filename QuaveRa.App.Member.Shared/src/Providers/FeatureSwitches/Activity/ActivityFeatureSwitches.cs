/*
 * Exposes the Activity tile switch and fills it from dynamic configuration when the Activity group
 * is dynamically enabled.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Activity
{
    public sealed class ActivityFeatureSwitches : FeatureSwitchBase, IActivityFeatureSwitches
    {
        protected override string Parent => "Activity";
        public bool ShowTile => GetSwitchValue();

        public ActivityFeatureSwitches(
            IDynamicConfigService dynamicConfigService,
            IFeatureSwitchDefaults featureSwitchDefaults) : base(dynamicConfigService, featureSwitchDefaults)
        {
            // Runs the synchronous population at construction. The async override below is a
            // separate call that must be made to apply dynamic values.
            PopulateFeatureSwitchValues();
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // Checks only its own Parent and ignores the incoming parents, so this set acts as a
            // top-level group.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowTile));
            }
        }
    }
}
