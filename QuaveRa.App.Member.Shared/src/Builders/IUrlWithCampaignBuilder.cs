/*
 * Returns the URL with the given UTM campaign value added.
 */
namespace QuaveRa.App.Member.Shared.Builders
{
    public interface IUrlWithCampaignBuilder
    {
        string BuildUrl(string url, string utmCampaign);
    }
}
