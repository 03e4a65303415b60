/*
 * Registers AutoMapper maps from member API contracts to the app's member, identity, person,
 * privilege and temporary QR code models.
 */
using AutoMapper.Configuration;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Membership;

namespace QuaveRa.App.Member.Shared.AppModels.Member
{
    public sealed class MemberMappingConfig : MapperConfigurationExpression
    {
        public MemberMappingConfig()
        {
            CreateMap<MemberData, MemberDetails>();
            CreateMap<MemberIdentityData, MemberIdentity>();
            CreateMap<PersonData, Person>();
            CreateMap<PrivilegeData, Privilege>();
            // ReceivedAt is skipped, so the mapped object holds the default Instant until
            // something sets it.
            CreateMap<TemporaryQrCodeData, TemporaryQRCode>()
                .ForMember(a => a.ReceivedAt, b => b.Ignore());
        }
    }
}
