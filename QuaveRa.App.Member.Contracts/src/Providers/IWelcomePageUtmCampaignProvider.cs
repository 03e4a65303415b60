/*
 * Supplies UTM campaign values for the welcome page's rejoin, join and free day pass links.
 */
namespace QuaveRa.App.Member.Contracts.Providers
{
    public interface IWelcomePageUtmCampaignProvider
    {
        string Rejoin { get; }

        string JoinQuaveRa { get; }

        string FreeDayPass { get; }
    }
}
