/*
 * Registers the single AutoMapper map from UrlsData to Urls, matching properties by name.
 */
using AutoMapper.Configuration;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Urls
{
    public sealed class UrlsMappingConfig : MapperConfigurationExpression
    {
        public UrlsMappingConfig()
        {
            CreateMap<UrlsData, Urls>();
        }
    }
}
