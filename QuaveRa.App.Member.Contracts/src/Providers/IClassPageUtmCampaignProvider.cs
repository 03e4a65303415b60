/*
 * Supplies the UTM campaign value for the class page's extra banner.
 */
namespace QuaveRa.App.Member.Contracts.Providers
{
    public interface IClassPageUtmCampaignProvider
    {
        string ExtraBanner { get; }
    }
}
