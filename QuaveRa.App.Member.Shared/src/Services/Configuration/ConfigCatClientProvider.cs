/*
 * Builds a ConfigCat client from the app's SDK key. The client uses the injected cache for config
 * storage and manual polling, so flag data is fetched only when a caller forces a refresh.
 */
using ConfigCat.Client;
using QuaveRa.App.Common.Configs;

namespace QuaveRa.App.Member.Shared.Services.Configuration
{
    public class ConfigCatClientProvider : IConfigCatClientProvider
    {
        private readonly IAppConfiguration _appConfiguration;
        private readonly IConfigCatCache _cache;

        public ConfigCatClientProvider(IAppConfiguration appConfiguration, IConfigCatCache cache)
        {
            _appConfiguration = appConfiguration;
            _cache = cache;
        }

        public IConfigCatClient GetClient()
        {
            return ConfigCatClient.Get(_appConfiguration.ConfigCatSdkKey, options =>
            {
                options.ConfigCache = _cache;
                options.PollingMode = PollingModes.ManualPoll;
            });
        }
    }
}
