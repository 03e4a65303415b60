/*
 * Two read-only boolean switches for live chat, under the grouped contract.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.LiveChat
{
    public interface ILiveChatFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowMenuItem { get; }
        bool UseLegacySystem { get; }
    }
}
