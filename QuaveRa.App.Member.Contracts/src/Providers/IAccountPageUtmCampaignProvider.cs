/*
 * Supplies UTM campaign values for the account page's find-a-gym and bring-a-buddy upgrade
 * buttons.
 */
namespace QuaveRa.App.Member.Contracts.Providers
{
    public interface IAccountPageUtmCampaignProvider
    {
        string FindAGym { get; }

        string BringABuddyUpgradeButton { get; }
    }
}
