/*
 * Three read-only boolean switches for the guest area, grouped under the shared
 * IGroupedFeatureSwitches contract.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Guest
{
    public interface IGuestFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowDeleteAccountButton { get; }
        bool ShowTile { get; }
        bool ShowWelcomeTile { get; }
    }
}
