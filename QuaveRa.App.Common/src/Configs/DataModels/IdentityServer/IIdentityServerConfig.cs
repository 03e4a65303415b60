/*
 * Contract for identity server settings that nests the concrete brands sub-config.
 */
namespace QuaveRa.App.Common.Configs.DataModels.IdentityServer
{
    public interface IIdentityServerConfig
    {
        BrandsSubConfig Brands { get; set; }
    }
}
