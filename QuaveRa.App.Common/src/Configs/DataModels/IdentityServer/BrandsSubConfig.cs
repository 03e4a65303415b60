/*
 * Identity server brand settings: an authority string and a client string.
 */
namespace QuaveRa.App.Common.Configs.DataModels.IdentityServer
{
    public class BrandsSubConfig : IBrandsSubConfig
    {
        public string Authority { get; set; }

        public string Client { get; set; }
    }
}
