/*
 * Miscellaneous read-only boolean switches, from dashboard layout to whether URLs come from local
 * config.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Other
{
    public interface IOtherFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowDelayedStartTile { get; }
        bool ShowOnlineShopMenuItem { get; }
        bool ShowPrejoinTile { get; }
        bool ShowRecipeTile { get; }
        bool ShowSingleColumnDashboard { get; }
        bool ShowTrialButton { get; }
        bool UseUrlsFromLocalConfig { get; }
    }
}
