/*
 * Resolves the member benefits switches from dynamic configuration under the top-level
 * "MemberBenefits" group. The group's enable check gates both switches together.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.MemberBenefits
{
    public sealed class MemberBenefitsFeatureSwitches
        : FeatureSwitchBase,
          IMemberBenefitsFeatureSwitches
    {

        #region Constructors

        public MemberBenefitsFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The parents argument is not used, so the group keys depend only on Parent.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                // The resolve order here differs from the property order below. Only the nameof
                // keys matter, not the position.
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowMenuItem));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "MemberBenefits";

        public bool ShowMenuItem
        {
            get => GetSwitchValue();
        }

        public bool ShowTile
        {
            get => GetSwitchValue();
        }

        #endregion
    }
}
