/*
 * Shared contract for each social media app: Android package, app URL, website URL.
 */
namespace QuaveRa.App.Common.Configs.DataModels.SocialMedia
{
    public interface ISocialMediaAppSubConfig
    {
        string AndroidPackageName { get; set; }

        string AppUrl { get; set; }

        string WebsiteUrl { get; set; }
    }
}
