/*
 * Registers AutoMapper maps from membership, freeze and membership option contracts to the app
 * models, matching members by name.
 */
using AutoMapper.Configuration;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Membership
{
    public class MembershipMappingConfig : MapperConfigurationExpression
    {
        public MembershipMappingConfig()
        {
            CreateMap<MembershipData, Membership>();
            CreateMap<FreezeMembershipData, FreezeMembership>();
            CreateMap<MembershipOptionData, MembershipOption>();
        }
    }
}
