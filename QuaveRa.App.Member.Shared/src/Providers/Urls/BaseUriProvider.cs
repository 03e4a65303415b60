/*
 * Builds the customer API base Uri from configuration on each call; the Uri constructor throws
 * when the configured value is null or not an absolute URL.
 */
using System;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Common.Configs;

namespace QuaveRa.App.Member.Shared.Providers.Urls
{
    public class BaseUriProvider : IBaseUriProvider
    {
        private readonly IAppConfiguration _appConfiguration;

        public BaseUriProvider(IAppConfiguration appConfiguration)
        {
            _appConfiguration = appConfiguration;
        }

        public Uri GetBaseUri()
        {
            return new Uri(_appConfiguration.CustomerApiBaseUrl);
        }
    }
}
