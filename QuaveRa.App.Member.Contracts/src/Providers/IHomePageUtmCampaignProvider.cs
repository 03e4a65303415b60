/*
 * Supplies UTM campaign values for the home page's personal trainer and upgrade tiles and its
 * rejoin, guest join and direct debit restart links.
 */
namespace QuaveRa.App.Member.Contracts.Providers
{
    public interface IHomePageUtmCampaignProvider
    {
        string PersonalTrainerTile { get; }

        string PremiumUpgradeTile { get; }

        string CoreUpgradeTile { get; }

        string Rejoin { get; }

        string GuestJoin { get; }

        string RestartDirectDebit { get; }
    }
}
