/*
 * Resolves the message tile switches from dynamic configuration under the top-level "Messages"
 * group. One enable check gates all four switches.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Messages
{
    public sealed class MessagesFeatureSwitches
        : FeatureSwitchBase,
          IMessagesFeatureSwitches
    {

        #region Constructors

        public MessagesFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The parents argument is ignored, so this group is keyed by Parent only. When the
            // check fails, none of the four switches is resolved by this call.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                // EnableAppUpgradeTile and ShowAppUpgradeTile are separate keys and are resolved
                // independently. Nothing here ties one to the other.
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(EnableAppUpgradeTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowAppUpgradeTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowGlobalTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowGymTile));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "Messages";

        public bool EnableAppUpgradeTile
        {
            get => GetSwitchValue();
        }

        public bool ShowAppUpgradeTile 
        { 
            get => GetSwitchValue(); 
        }

        public bool ShowGlobalTile 
        { 
            get => GetSwitchValue(); 
        }

        public bool ShowGymTile 
        { 
            get => GetSwitchValue(); 
        }

        #endregion
    }
}
