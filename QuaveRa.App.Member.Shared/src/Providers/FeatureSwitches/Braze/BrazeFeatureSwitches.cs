/*
 * Defines the Braze switches as a top-level set with a nested Events set. BrazeFeatureSwitches
 * checks that Braze is dynamically enabled, resolves its eleven display flags one at a time, and
 * then asks Events to populate under the Braze parent. Event flags are therefore never resolved
 * when Braze is off. Clearing resets Braze's own values through the base, then the Events child.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Braze
{
    /// <summary>
    /// Nested set holding the two event flags; its parent path comes from whoever calls
    /// PopulateFeatureSwitchValuesAsync.
    /// </summary>
    public class BrazeEventsFeatureSwitches : FeatureSwitchBase, IBrazeEventsFeatureSwitches
    {
        protected override string Parent => "Events";

        public bool EnableViewed => GetSwitchValue();
        public bool EnableUserInteraction => GetSwitchValue();

        public BrazeEventsFeatureSwitches(
            IDynamicConfigService dynamicConfigService,
            IFeatureSwitchDefaults featureSwitchDefaults) : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The incoming parents are combined with Events, and the result is used both for the
            // enabled check and for resolving the flags below.
            parents = AddSubFeatureToParentArray(Parent, parents);
            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(EnableViewed));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(EnableUserInteraction));
            }
        }
    }

    public sealed class BrazeFeatureSwitches : FeatureSwitchBase, IBrazeFeatureSwitches
    {
        protected override string Parent => "Braze";

        public IBrazeEventsFeatureSwitches Events { get; }
        public bool ShowGymTile => GetSwitchValue();
        public bool ShowHeroTile => GetSwitchValue();
        public bool ShowInboxMenuItem => GetSwitchValue();
        public bool ShowInboxTabButton => GetSwitchValue();
        public bool ShowMemberTile => GetSwitchValue();
        public bool ShowNotificationTile => GetSwitchValue();
        public bool ShowPopupMessages => GetSwitchValue();
        public bool ShowSupportTipsTile => GetSwitchValue();
        public bool ShowNutritionTile => GetSwitchValue();
        public bool ShowWorkoutsTile => GetSwitchValue();
        public bool ShowHealthHeroTile => GetSwitchValue();

        /// <summary>
        /// Only stores the Events child. Values are filled by PopulateFeatureSwitchValuesAsync, not
        /// by this constructor.
        /// </summary>
        public BrazeFeatureSwitches(
            IBrazeEventsFeatureSwitches events,
            IDynamicConfigService dynamicConfigService,
            IFeatureSwitchDefaults featureSwitchDefaults) : base(dynamicConfigService, featureSwitchDefaults)
        {
            Events = events;
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // Uses Parent alone rather than the incoming parents, so this set is the root of its
            // own path.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                // Each flag is resolved by the nameof of its property. A new flag needs both a
                // property and a resolve line here, or it never receives a dynamic value.
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowGymTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowHeroTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowInboxMenuItem));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowInboxTabButton));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowMemberTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowNotificationTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowPopupMessages));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowSupportTipsTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowNutritionTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowWorkoutsTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowHealthHeroTile));
                // Events is populated last and receives Parent, so its path combines Braze and
                // Events.
                await Events.PopulateFeatureSwitchValuesAsync(Parent);
            }
        }

        /// <summary>
        /// Clears the base values first and then the Events child, so one call resets both levels.
        /// </summary>
        public override void ClearInMemoryFeatureSwitches()
        {
            base.ClearInMemoryFeatureSwitches();
            Events.ClearInMemoryFeatureSwitches();
        }
    }
}
