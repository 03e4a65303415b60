/*
 * Resolves the onboarding switches from dynamic configuration under the top-level "Onboarding"
 * group. Seven switches are resolved one after another behind a single enable check, and each is
 * exposed as a read-only boolean that reads its value through the base class.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Onboarding
{
    public sealed class OnboardingFeatureSwitches
        : FeatureSwitchBase,
          IOnboardingFeatureSwitches
    {

        #region Constructors

        public OnboardingFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The parents argument is ignored. The group always sits at the root of its path and
            // is never nested under another.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                // The resolves run sequentially in this order. An exception in one stops the later
                // switches from being resolved in this call.
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowBookInductionTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowDiscoverClassesTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowExploreClassesTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowGymEssentialsTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowProfilePage));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowSurveyPage));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowWelcomeTile));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every key in this class is looked up under this name, so changing it moves all seven
        /// switches.
        /// </summary>
        protected override string Parent { get; } = "Onboarding";

        public bool ShowBookInductionTile
        {
            get => GetSwitchValue();
        }

        public bool ShowDiscoverClassesTile
        {
            get => GetSwitchValue();
        }

        public bool ShowExploreClassesTile
        {
            get => GetSwitchValue();
        }

        public bool ShowGymEssentialsTile
        {
            get => GetSwitchValue();
        }

        public bool ShowProfilePage
        {
            get => GetSwitchValue();
        }

        public bool ShowSurveyPage
        {
            get => GetSwitchValue();
        }

        public bool ShowWelcomeTile
        {
            get => GetSwitchValue();
        }

        #endregion
    }
}
