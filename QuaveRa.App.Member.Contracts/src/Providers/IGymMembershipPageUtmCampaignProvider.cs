/*
 * Supplies UTM campaign values for the gym membership page: its change-gym, freeze and upgrade
 * buttons and its premium and core banners.
 */
namespace QuaveRa.App.Member.Contracts.Providers
{
    public interface IGymMembershipPageUtmCampaignProvider
    {
        string ChangeGymButton { get; }

        string FreezeMembershipButton { get; }

        string PremiumBanner { get; }

        string PremiumMembershipTypeUpgradeButton { get; }

        string CoreBanner { get; }

        string CoreMembershipTypeUpgradeButton { get; }
    }
}
