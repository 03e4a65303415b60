/*
 * Resolves the two WhatsApp menu switches under the parent path given by the caller, each read
 * from dynamic config on top of the static defaults.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.SocialMedia
{
    public sealed class SocialMediaWhatsAppFeatureSwitches : FeatureSwitchBase, ISocialMediaWhatsAppFeatureSwitches
    {
        protected override string Parent => "WhatsApp";
        public bool ShowMenuItem => GetSwitchValue("ShowMenuItem");
        public bool ShowWhenBlocked => GetSwitchValue("ShowWhenBlocked");

        public SocialMediaWhatsAppFeatureSwitches(IDynamicConfigService dynamicConfigService,
                                                  IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // With parents {"SocialMedia"} this becomes {"SocialMedia","WhatsApp"}. That gives the
            // gate key "SocialMedia_WhatsApp" and leaf keys such as
            // "SocialMedia_WhatsApp_ShowWhenBlocked".
            parents = AddSubFeatureToParentArray(Parent, parents);

            // If the gate is off, neither leaf is stored and both properties read false.
            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowMenuItem");
                await ResolveDynamicFeatureSwitchValueAsync(parents, "ShowWhenBlocked");
            }
        }
    }
}
