/*
 * Registers one map from the API's buddy data to the app's Buddy model, copying members by
 * matching name.
 */
using AutoMapper.Configuration;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Buddies
{
    public sealed class BuddiesMappingConfig : MapperConfigurationExpression
    {
        public BuddiesMappingConfig()
        {
            CreateMap<BuddyData, Buddy>();
        }
    }
}
