/*
 * Contract grouping five social media sub-configs; each is a concrete class that implements
 * ISocialMediaAppSubConfig with the same three strings.
 */
namespace QuaveRa.App.Common.Configs.DataModels.SocialMedia
{
    public interface ISocialMediaConfig
    {
        FacebookSubConfig Facebook { get; set; }

        InstagramSubConfig Instagram { get; set; }

        MessengerSubConfig Messenger { get; set; }

        TwitterSubConfig Twitter { get; set; }

        WhatsAppSubConfig WhatsApp { get; set; }
    }
}
