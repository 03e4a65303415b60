/*
 * Identity server settings that wrap a single brands sub-config object.
 */
namespace QuaveRa.App.Common.Configs.DataModels.IdentityServer
{
    public class IdentityServerConfig : IIdentityServerConfig
    {
        public BrandsSubConfig Brands { get; set; }
    }
}
