/*
 * Adds three gym slot flags: the bookings allowance, the no-bookings description and the sub-tab.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Bookings
{
    public interface IBookingsGymSlotsFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowBookingsAllowance { get; }

        bool ShowNoBookingsDescription { get; }

        bool ShowSubTab { get; }
    }
}
