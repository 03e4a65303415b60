/*
 * Groups booking switches: three nested subgroups for booked items, gym slots and sanctions, plus
 * two flags for the activity summary tile.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Bookings
{
    public interface IBookingsFeatureSwitches : IGroupedFeatureSwitches
    {
        IBookingsBookedFeatureSwitches Booked { get; }

        IBookingsGymSlotsFeatureSwitches GymSlots { get; }

        IBookingsSanctionsFeatureSwitches Sanctions { get; }

        bool ShowActivitySummaryTile { get; }

        bool ShowSummaryOnActivityTile { get; }
    }
}
