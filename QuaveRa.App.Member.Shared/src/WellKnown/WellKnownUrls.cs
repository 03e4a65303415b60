/*
 * Two fixed absolute HTTPS origins, each without a path or trailing slash.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownUrls
    {
        public const string CloudflareAccessUrl = "https://quavera.cloudflareaccess.com";

        public const string MicrosoftOnlineLoginUrl = "https://login.microsoftonline.com";
    }
}
