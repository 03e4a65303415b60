/*
 * Holds the gym slot booking switches as a nested set. PopulateFeatureSwitchValuesAsync combines
 * the incoming parent names with GymSlots and checks that the combined path is dynamically
 * enabled. Only then does it resolve the allowance, no-bookings description and sub-tab flags, in
 * that order.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Bookings
{
    public sealed class BookingsGymSlotsFeatureSwitches : FeatureSwitchBase, IBookingsGymSlotsFeatureSwitches
    {
        protected override string Parent => "GymSlots";
        public bool ShowBookingsAllowance => GetSwitchValue();
        public bool ShowNoBookingsDescription => GetSwitchValue();
        public bool ShowSubTab => GetSwitchValue();

        public BookingsGymSlotsFeatureSwitches(
            IDynamicConfigService dynamicConfigService,
            IFeatureSwitchDefaults featureSwitchDefaults) : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            parents = AddSubFeatureToParentArray(Parent, parents);
            if (await IsDynamicallyEnabledAsync(parents))
            {
                // Each flag is resolved under the name given by nameof, so renaming a property
                // changes the name passed to the resolver.
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowBookingsAllowance));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowNoBookingsDescription));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowSubTab));
            }
        }
    }
}
