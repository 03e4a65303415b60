/*
 * Registers one map from the API version data contract to the ApiVersion model, matching members
 * by name.
 */
using AutoMapper.Configuration;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Diagnostics
{
    public class DiagnosticsMappingConfig : MapperConfigurationExpression
    {
        public DiagnosticsMappingConfig()
        {
            CreateMap<ApiVersionData, ApiVersion>();
        }
    }
}
