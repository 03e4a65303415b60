/*
 * Braze settings: an app key for each platform, an endpoint string and a minimum trigger time in
 * whole seconds.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Braze
{
    public class BrazeConfig : IBrazeConfig
    {
        public AndroidSubConfig Android { get; set; }

        public string Endpoint { get; set; }

        public IosSubConfig Ios { get; set; }

        public int MinimumTriggerTimeSeconds { get; set; }
    }
}
