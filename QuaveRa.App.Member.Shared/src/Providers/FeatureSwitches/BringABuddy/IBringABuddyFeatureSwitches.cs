/*
 * Adds menu item and tile flags for bring-a-buddy, and redeclares IsAnySwitchEnabled.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.BringABuddy
{
    public interface IBringABuddyFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowMenuItem { get; }

        bool ShowTile { get; }

        bool IsAnySwitchEnabled { get; }
    }
}
