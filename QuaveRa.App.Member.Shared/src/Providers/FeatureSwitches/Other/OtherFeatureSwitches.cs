/*
 * Resolves a miscellaneous group of switches from dynamic configuration under the top-level
 * "Other" group. Seven switches are resolved in sequence when the group's check passes, and each
 * is exposed through a property whose name is also its key.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Other
{
    public sealed class OtherFeatureSwitches
        : FeatureSwitchBase,
          IOtherFeatureSwitches
    {

        #region Constructors

        public OtherFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // parents is ignored here, so "Other" is always the whole path, whatever the caller
            // passes.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                // Each awaited resolve finishes before the next begins. A key is named by nameof
                // of its property, so adding a switch means adding both a property and a line
                // here.
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowDelayedStartTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowOnlineShopMenuItem));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowPrejoinTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowRecipeTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowSingleColumnDashboard));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowTrialButton));
                // This switch is resolved in the same way as the display switches above it.
                // Nothing in this class acts on its value.
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(UseUrlsFromLocalConfig));
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// This is the sole path segment for every switch in this class.
        /// </summary>
        protected override string Parent { get; } = "Other";

        public bool ShowDelayedStartTile
        {
            get => GetSwitchValue();
        }

        public bool ShowOnlineShopMenuItem
        {
            get => GetSwitchValue();
        }

        public bool ShowPrejoinTile
        {
            get => GetSwitchValue();
        }

        public bool ShowRecipeTile
        {
            get => GetSwitchValue();
        }

        public bool ShowSingleColumnDashboard
        {
            get => GetSwitchValue();
        }

        public bool ShowTrialButton
        {
            get => GetSwitchValue();
        }

        public bool UseUrlsFromLocalConfig
        {
            get => GetSwitchValue();
        }

        #endregion
    }
}
