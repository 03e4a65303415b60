/*
 * Holds the brand selector and language override switches and fills them synchronously at
 * construction, through IsEnabled and ResolveFeatureSwitchValue. The other sets here use the
 * dynamic async path instead.
 */
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.GroupBrands
{
    public sealed class GroupBrandsFeatureSwitches : FeatureSwitchBase, IGroupBrandsFeatureSwitches
    {
        protected override string Parent => "GroupBrands";

        public bool ShowBrandSelectorPage => GetSwitchValue();
        public bool EnableLanguageOverride => GetSwitchValue();

        public GroupBrandsFeatureSwitches(
            IDynamicConfigService dynamicConfigService,
            IFeatureSwitchDefaults featureSwitchDefaults) : base(dynamicConfigService, featureSwitchDefaults)
        {
            // Because the class is sealed, this call runs the override below. That override checks
            // IsEnabled for GroupBrands and only then resolves both flags.
            PopulateFeatureSwitchValues();
        }

        public override void PopulateFeatureSwitchValues(params string[] parents)
        {
            if (IsEnabled(Parent))
            {
                ResolveFeatureSwitchValue(Parent, nameof(ShowBrandSelectorPage));
                ResolveFeatureSwitchValue(Parent, nameof(EnableLanguageOverride));
            }
        }
    }
}
