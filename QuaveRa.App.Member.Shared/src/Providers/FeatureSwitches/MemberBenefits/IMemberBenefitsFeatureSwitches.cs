/*
 * Two read-only boolean switches for member benefits: a menu item and a tile.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.MemberBenefits
{
    public interface IMemberBenefitsFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowMenuItem { get; }
        bool ShowTile { get; }
    }
}
