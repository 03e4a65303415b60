/*
 * Adds a ShowTile flag to the grouped feature switch base for activity.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Activity
{
    public interface IActivityFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowTile { get; }
    }
}
