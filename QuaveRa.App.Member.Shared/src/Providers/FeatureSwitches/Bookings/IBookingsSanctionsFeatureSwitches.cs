/*
 * Adds two sanction flags: confirm dialogs and an explanation.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Bookings
{
    public interface IBookingsSanctionsFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowConfirmDialogs { get; }

        bool ShowExplanation { get; }
    }
}
