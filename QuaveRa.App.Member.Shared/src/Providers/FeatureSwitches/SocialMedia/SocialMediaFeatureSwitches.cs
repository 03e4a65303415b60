/*
 * Groups the Facebook and WhatsApp switch objects under a shared SocialMedia gate and forwards
 * population and clearing to them.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.SocialMedia
{
    public sealed class SocialMediaFeatureSwitches : FeatureSwitchBase, ISocialMediaFeatureSwitches
    {
        protected override string Parent => "SocialMedia";
        public ISocialMediaFacebookFeatureSwitches Facebook { get; }
        public ISocialMediaWhatsAppFeatureSwitches WhatsApp { get; }

        public SocialMediaFeatureSwitches(ISocialMediaFacebookFeatureSwitches facebook,
                                          ISocialMediaWhatsAppFeatureSwitches whatsApp,
                                          IDynamicConfigService dynamicConfigService,
                                          IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
            Facebook = facebook;
            WhatsApp = whatsApp;
            PopulateFeatureSwitchValues();
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // Gate keys are "SocialMedia" dynamically and "FS.SocialMedia" for the static value.
            // When the gate is off, neither child is populated, so their switches stay false after
            // the provider's clear step.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                // Passing Parent makes each child prefix its keys with "SocialMedia". This object
                // stores no switch of its own, so its own IsAnySwitchEnabled stays false.
                await Facebook.PopulateFeatureSwitchValuesAsync(Parent);
                await WhatsApp.PopulateFeatureSwitchValuesAsync(Parent);
            }
        }

        /// <summary>
        /// The provider clears only top-level groups, so the children are cleared through this
        /// override.
        /// </summary>
        public override void ClearInMemoryFeatureSwitches()
        {
            base.ClearInMemoryFeatureSwitches();
            Facebook.ClearInMemoryFeatureSwitches();
            WhatsApp.ClearInMemoryFeatureSwitches();
        }
    }
}
