/*
 * Holds the two Bring a Buddy switches as a top-level set. When BringABuddy is dynamically
 * enabled, the tile flag is resolved and then the menu item flag; otherwise neither is touched.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.BringABuddy
{
    public sealed class BringABuddyFeatureSwitches : FeatureSwitchBase, IBringABuddyFeatureSwitches
    {
        protected override string Parent => "BringABuddy";
        public bool ShowMenuItem => GetSwitchValue();
        public bool ShowTile => GetSwitchValue();

        public BringABuddyFeatureSwitches(
            IDynamicConfigService dynamicConfigService,
            IFeatureSwitchDefaults featureSwitchDefaults) : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The parents argument is ignored; this set always checks its own Parent.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowMenuItem));
            }
        }
    }
}
