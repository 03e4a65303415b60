/*
 * Adds a ShowTile flag to the grouped switch base for booked bookings.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Bookings
{
    public interface IBookingsBookedFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowTile { get; }
    }
}
