/*
 * Resolves the live chat switches from dynamic configuration under the top-level "LiveChat" group,
 * gated by that group's enable check, and exposes them as read-only booleans.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.LiveChat
{
    public sealed class LiveChatFeatureSwitches
        : FeatureSwitchBase,
          ILiveChatFeatureSwitches
    {

        #region Constructors

        public LiveChatFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The parents argument is ignored, so nesting this group under another would not
            // change its keys.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowMenuItem));
                // Each resolve is awaited before the next starts, so the switches are fetched one
                // at a time in this order.
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(UseLegacySystem));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "LiveChat";

        public bool ShowMenuItem
        {
            get => GetSwitchValue();
        }

        public bool UseLegacySystem
        {
            get => GetSwitchValue();
        }

        #endregion
    }
}
