/*
 * Reads the health switch group from dynamic configuration and resolves its single switch, but
 * only when the group check on "Health" passes.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Health
{
    public sealed class HealthFeatureSwitches
            : FeatureSwitchBase,
              IHealthFeatureSwitches
    {

        #region Constructors

        public HealthFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The parents argument is never used. The group is looked up by Parent alone, so it
            // acts as a top-level group even when a caller passes a chain.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                // nameof ties the key to the property below, so a rename keeps the two in step.
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowSubTab));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "Health";

        public bool ShowSubTab
        {
            get => GetSwitchValue();
        }

        #endregion
    }
}
