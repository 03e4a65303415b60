/*
 * Holds the guest switches as a nested set. The incoming parent names are combined with Guest, and
 * the combined path must be dynamically enabled. The flags are then resolved in turn: delete
 * account button, tile, welcome tile.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Guest
{
    public sealed class GuestFeatureSwitches : FeatureSwitchBase, IGuestFeatureSwitches
    {
        protected override string Parent => "Guest";

        public bool ShowDeleteAccountButton => GetSwitchValue();
        public bool ShowTile => GetSwitchValue();
        public bool ShowWelcomeTile => GetSwitchValue();

        /// <summary>
        /// Nothing is populated here. The caller of PopulateFeatureSwitchValuesAsync supplies the
        /// parent path under which these flags resolve.
        /// </summary>
        public GuestFeatureSwitches(
            IDynamicConfigService dynamicConfigService,
            IFeatureSwitchDefaults featureSwitchDefaults) : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            parents = AddSubFeatureToParentArray(Parent, parents);
            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowDeleteAccountButton));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowTile));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowWelcomeTile));
            }
        }
    }
}
