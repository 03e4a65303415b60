/*
 * Reads the gym access switches from dynamic configuration as a nested group. The caller's parent
 * chain is extended with "Access", and that one path is used both for the group's enable check and
 * for resolving each of the four switches. The properties read through GetSwitchValue, so the
 * async populate must be awaited before they can reflect resolved values.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Gym
{
    public sealed class GymAccessFeatureSwitches
        : FeatureSwitchBase,
          IGymAccessFeatureSwitches
    {

        #region Constructors

        public GymAccessFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The extended array replaces the argument, so the gate check and every resolve below
            // use the same path, which keeps the caller's parents in it.
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                // Each key comes from nameof of the property that reads it, so renaming a property
                // renames its key too. A new switch needs both a property and a resolve line here.
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowWidget));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowPinReminderOnQRPage));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowPinTile));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowQRCodeFAB));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "Access";

        public bool ShowPinReminderOnQRPage
        {
            get => GetSwitchValue();
        }

        public bool ShowPinTile 
        { 
            get => GetSwitchValue(); 
        }

        public bool ShowQRCodeFAB 
        { 
            get => GetSwitchValue(); 
        }

        public bool ShowWidget 
        { 
            get => GetSwitchValue(); 
        }

        #endregion
    }
}
