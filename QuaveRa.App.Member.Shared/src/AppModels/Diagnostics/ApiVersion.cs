/*
 * Holds an API's version string together with its name id.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Diagnostics
{
    public class ApiVersion
    {
        public string Version { get; set; }
        public string ApiNameId { get; set; }
    }
}
