/*
 * Holds the gym switches as a top-level set with a nested Access set. When Gym is dynamically
 * enabled, its five flags are resolved in turn and then Access is populated under the Gym parent.
 * When Gym is not enabled, Access is left unpopulated too. Clearing resets Gym's own values and
 * then Access.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Gym
{
    public sealed class GymFeatureSwitches : FeatureSwitchBase, IGymFeatureSwitches
    {
        protected override string Parent => "Gym";

        public bool EnableInfoTile => GetSwitchValue();
        public bool ShowBusynessTile => GetSwitchValue();
        public bool ShowFindAGymMenuItem => GetSwitchValue();
        public bool ShowInfoTile => GetSwitchValue();

        // ShowGymSelectorTile
        public bool ShowGymSelectorTile => GetSwitchValue();
        public IGymAccessFeatureSwitches Access { get; }

        /// <summary>
        /// Only stores the Access child; values arrive from PopulateFeatureSwitchValuesAsync.
        /// </summary>
        public GymFeatureSwitches(IGymAccessFeatureSwitches access, IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults) : base(dynamicConfigService, featureSwitchDefaults)
        {
            Access = access;
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(EnableInfoTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowBusynessTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowFindAGymMenuItem));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowInfoTile));
                // Every flag property declared above is resolved here, so each one can receive a
                // dynamic value.
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowGymSelectorTile));

                await Access.PopulateFeatureSwitchValuesAsync(Parent);
            }
        }

        /// <summary>
        /// Clears the base values first and then Access, so one call resets both levels.
        /// </summary>
        public override void ClearInMemoryFeatureSwitches()
        {
            base.ClearInMemoryFeatureSwitches();
            Access.ClearInMemoryFeatureSwitches();
        }

    }
}
