/*
 * Four read-only boolean switches for message tiles, with separate enable and show switches for
 * the app-upgrade tile.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Messages
{
    public interface IMessagesFeatureSwitches : IGroupedFeatureSwitches
    {
        bool EnableAppUpgradeTile { get; }
        bool ShowAppUpgradeTile { get; }
        bool ShowGlobalTile { get; }
        bool ShowGymTile { get; }
    }
}
