/*
 * Resolves the Facebook button switch under whatever parent path the caller passes, reading it
 * from dynamic config on top of the static defaults.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.SocialMedia
{
    public sealed class SocialMediaFacebookFeatureSwitches : FeatureSwitchBase, ISocialMediaFacebookFeatureSwitches
    {
        protected override string Parent => "Facebook";
        public bool ShowButton => GetSwitchValue("ShowButton");

        public SocialMediaFacebookFeatureSwitches(IDynamicConfigService dynamicConfigService,
                                                  IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // With parents {"SocialMedia"}, the gate key is "SocialMedia_Facebook" and the button
            // key is "SocialMedia_Facebook_ShowButton". Called with no parents, they shrink to
            // "Facebook" and "Facebook_ShowButton".
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowButton");
            }
        }
    }
}
