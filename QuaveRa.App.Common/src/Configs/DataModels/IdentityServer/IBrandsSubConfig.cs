/*
 * Contract for an identity server authority and client pair, both strings.
 */
namespace QuaveRa.App.Common.Configs.DataModels.IdentityServer
{
    public interface IBrandsSubConfig
    {
        string Authority { get; set; }

        string Client { get; set; }
    }
}
