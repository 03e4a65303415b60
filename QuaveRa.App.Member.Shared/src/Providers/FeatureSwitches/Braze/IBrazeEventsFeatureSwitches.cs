/*
 * Adds two event flags: viewed events and user interaction events.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Braze
{
    public interface IBrazeEventsFeatureSwitches : IGroupedFeatureSwitches
    {
        bool EnableViewed { get; }

        bool EnableUserInteraction { get; }
    }
}
