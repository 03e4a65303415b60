/*
 * Gym switches: five read-only booleans on the root plus a nested Access group, itself an
 * IGroupedFeatureSwitches with four booleans of its own, so callers reach access switches by path,
 * such as Gym.Access.ShowPinTile.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Gym
{
    public interface IGymFeatureSwitches : IGroupedFeatureSwitches
    {
        bool EnableInfoTile { get; }
        bool ShowBusynessTile { get; }
        bool ShowFindAGymMenuItem { get; }
        bool ShowInfoTile { get; }
        bool ShowGymSelectorTile { get; }

        IGymAccessFeatureSwitches Access { get; }
    }

    public interface IGymAccessFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowPinReminderOnQRPage { get; }
        bool ShowPinTile { get; }
        bool ShowQRCodeFAB { get; }
        bool ShowWidget { get; }
    }
}
