/*
 * Social media settings with one sub-config per app; because all five share
 * ISocialMediaAppSubConfig, code can handle them through that one interface.
 */
namespace QuaveRa.App.Common.Configs.DataModels.SocialMedia
{
    public class SocialMediaConfig : ISocialMediaConfig
    {
        public FacebookSubConfig Facebook { get; set; }

        public InstagramSubConfig Instagram { get; set; }

        public MessengerSubConfig Messenger { get; set; }

        public TwitterSubConfig Twitter { get; set; }

        public WhatsAppSubConfig WhatsApp { get; set; }
    }
}
