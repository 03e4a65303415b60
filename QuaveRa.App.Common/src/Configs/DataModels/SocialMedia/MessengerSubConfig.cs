/*
 * Messenger link targets: an Android package name, an app URL and a website URL.
 */
namespace QuaveRa.App.Common.Configs.DataModels.SocialMedia
{
    public class MessengerSubConfig : ISocialMediaAppSubConfig
    {
        public string AndroidPackageName { get; set; }

        public string AppUrl { get; set; }

        public string WebsiteUrl { get; set; }
    }
}
