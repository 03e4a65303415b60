/*
 * Appends a utm_campaign query parameter to a non-empty URL, returns an empty string for a missing
 * URL, and returns the URL unchanged when there is no campaign.
 */
namespace QuaveRa.App.Member.Shared.Builders
{
    public class UrlWithCampaignBuilder : IUrlWithCampaignBuilder
    {
        public string BuildUrl(string url, string utmCampaign)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }

            return !string.IsNullOrEmpty(utmCampaign) ? $"{url}?utm_campaign={utmCampaign}" : url;
        }
    }
}
