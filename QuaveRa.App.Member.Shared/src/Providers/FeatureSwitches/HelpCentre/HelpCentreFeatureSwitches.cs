/*
 * Holds the help centre switches. The constructor runs the base class's synchronous population,
 * and the async override resolves the two dynamic switches under "HelpCentre" when it is called
 * separately.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.HelpCentre
{
    public sealed class HelpCentreFeatureSwitches
        : FeatureSwitchBase,
          IHelpCentreFeatureSwitches
    {

        #region Constructors

        public HelpCentreFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
            // This calls the synchronous method, which this class does not override, so its effect
            // is defined in the base. The async override below is not run here.
            PopulateFeatureSwitchValues();
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The parents argument is ignored, and the group is keyed by Parent only. If the check
            // fails, neither switch is resolved by this call.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowMenuItem));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowLeavingPageButton));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "HelpCentre";

        public bool ShowLeavingPageButton
        {
            get => GetSwitchValue();
        }

        public bool ShowMenuItem
        {
            get => GetSwitchValue();
        }

        #endregion
    }
}
