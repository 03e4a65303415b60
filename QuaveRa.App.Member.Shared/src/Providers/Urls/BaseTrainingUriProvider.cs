/*
 * Builds the Training API base Uri from configuration on every call; a null or non-absolute
 * configured URL makes the Uri constructor throw.
 */
using System;
using QuaveRa.App.Common.Configs;
using QuaveRa.Training.Api.Gateway.Clients;

namespace QuaveRa.App.Member.Shared.Providers.Urls
{
    public class BaseTrainingUriProvider : IBaseTrainingUriProvider
    {
        private readonly IAppConfiguration _appConfiguration;

        public BaseTrainingUriProvider(IAppConfiguration appConfiguration)
        {
            _appConfiguration = appConfiguration;
        }

        public Uri GetBaseUri()
        {
            return new Uri(_appConfiguration.TrainingApiBaseUrl);
        }
    }
}
