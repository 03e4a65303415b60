/*
 * Holds the booking sanctions switches as a nested set. The incoming parents are combined with
 * Sanctions, and the combined path must be dynamically enabled. Both flags are then resolved one
 * after another.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Bookings
{
    public sealed class BookingsSanctionsFeatureSwitches : FeatureSwitchBase, IBookingsSanctionsFeatureSwitches
    {
        protected override string Parent => "Sanctions";
        public bool ShowConfirmDialogs => GetSwitchValue();
        public bool ShowExplanation => GetSwitchValue();

        public BookingsSanctionsFeatureSwitches(
            IDynamicConfigService dynamicConfigService,
            IFeatureSwitchDefaults featureSwitchDefaults) : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            parents = AddSubFeatureToParentArray(Parent, parents);
            if (await IsDynamicallyEnabledAsync(parents))
            {
                // Both resolves are skipped entirely when the combined path is not dynamically
                // enabled.
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowConfirmDialogs));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowExplanation));
            }
        }
    }
}
