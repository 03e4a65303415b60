/*
 * Builds the booking feature switches as a top-level Bookings set with three child sets; the
 * Booked child is defined in this file. BookingsFeatureSwitches resolves its two summary flags and
 * then asks each child to populate itself under the Bookings parent. The children are populated
 * only when Bookings itself is dynamically enabled. Clearing follows the same tree: the base
 * values first, then each child.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Bookings
{
    public sealed class BookingsBookedFeatureSwitches : FeatureSwitchBase, IBookingsBookedFeatureSwitches
    {
        protected override string Parent => "Booked";
        public bool ShowTile => GetSwitchValue();

        public BookingsBookedFeatureSwitches(
            IDynamicConfigService dynamicConfigService,
            IFeatureSwitchDefaults featureSwitchDefaults) : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        /// <summary>
        /// This is a nested set. AddSubFeatureToParentArray combines the incoming parent names with
        /// Booked, and the combined array is used both for the enabled check and for resolving
        /// ShowTile.
        /// </summary>
        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            parents = AddSubFeatureToParentArray(Parent, parents);
            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowTile));
            }
        }
    }

    public sealed class BookingsFeatureSwitches : FeatureSwitchBase, IBookingsFeatureSwitches
    {
        protected override string Parent => "Bookings";
        public IBookingsBookedFeatureSwitches Booked { get; }
        public IBookingsSanctionsFeatureSwitches Sanctions { get; }
        public IBookingsGymSlotsFeatureSwitches GymSlots { get; }
        public bool ShowActivitySummaryTile => GetSwitchValue();
        public bool ShowSummaryOnActivityTile => GetSwitchValue();

        /// <summary>
        /// Only stores the children. Values are filled by PopulateFeatureSwitchValuesAsync, not by
        /// this constructor.
        /// </summary>
        public BookingsFeatureSwitches(
            IBookingsGymSlotsFeatureSwitches gymSlots,
            IBookingsBookedFeatureSwitches booked,
            IBookingsSanctionsFeatureSwitches sanctions,
            IDynamicConfigService dynamicConfigService,
            IFeatureSwitchDefaults featureSwitchDefaults) : base(dynamicConfigService, featureSwitchDefaults)
        {
            GymSlots = gymSlots;
            Booked = booked;
            Sanctions = sanctions;
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowActivitySummaryTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowSummaryOnActivityTile));
                // Each child receives Parent as its parent list, and the children run one after
                // another: Booked, then GymSlots, then Sanctions.
                await Booked.PopulateFeatureSwitchValuesAsync(Parent);
                await GymSlots.PopulateFeatureSwitchValuesAsync(Parent);
                await Sanctions.PopulateFeatureSwitchValuesAsync(Parent);
            }
        }

        /// <summary>
        /// Clears this set's own values through the base and then each child's, so one call resets
        /// the whole Bookings tree.
        /// </summary>
        public override void ClearInMemoryFeatureSwitches()
        {
            base.ClearInMemoryFeatureSwitches();
            Booked.ClearInMemoryFeatureSwitches();
            GymSlots.ClearInMemoryFeatureSwitches();
            Sanctions.ClearInMemoryFeatureSwitches();
        }
    }
}
