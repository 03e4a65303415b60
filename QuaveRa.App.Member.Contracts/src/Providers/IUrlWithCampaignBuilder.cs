/*
 * Combines a base URL and a UTM campaign value into a single URL string.
 */
namespace QuaveRa.App.Member.Contracts.Providers
{
    public interface IUrlWithCampaignBuilder
    {
        string BuildUrl(string url, string utmCampaign);
    }
}
