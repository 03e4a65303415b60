/*
 * Social media switches hold no booleans of their own, only two nested groups, Facebook with one
 * switch and WhatsApp with two; all three extend IGroupedFeatureSwitches.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.SocialMedia
{
    public interface ISocialMediaFeatureSwitches : IGroupedFeatureSwitches
    {
        ISocialMediaFacebookFeatureSwitches Facebook { get; }
        ISocialMediaWhatsAppFeatureSwitches WhatsApp { get; }
    }

    public interface ISocialMediaFacebookFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowButton { get; }
    }

    public interface ISocialMediaWhatsAppFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowMenuItem { get; }
        bool ShowWhenBlocked { get; }
    }
}
