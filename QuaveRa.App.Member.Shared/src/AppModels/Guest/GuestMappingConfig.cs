/*
 * Configures AutoMapper maps between the guest app models and the API guest contracts. Reading a
 * guest pulls fields out of the nested PersonalDetails, ContactDetails and Address of GuestData.
 * Writing a guest rebuilds that nesting and fills defaults for unset values. The create-guest
 * request reuses the Guest to GuestData rules, and the remaining request and result types copy
 * members whose names match.
 */
using AutoMapper.Configuration;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppModels.Shared;

namespace QuaveRa.App.Member.Shared.AppModels.Guest
{
    public class GuestMappingConfig : MapperConfigurationExpression
    {
        public GuestMappingConfig()
        {
            // Each flat Guest field is read from a nested path of the API data. Pin is ignored, so
            // this map never fills it and it has to be set separately.
            CreateMap<GuestData, Guest>()
                .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.PersonalDetails.FirstName))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.PersonalDetails.LastName))
                .ForMember(dest => dest.EmailAddress, opt => opt.MapFrom(src => src.PersonalDetails.ContactDetails.EmailAddress))
                .ForMember(dest => dest.MobilePhoneNumber, opt => opt.MapFrom(src => src.PersonalDetails.ContactDetails.PhoneNumber))
                .ForMember(dest => dest.Postcode, opt => opt.MapFrom(src => src.PersonalDetails.Address.Postcode))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.PersonalDetails.LastName))
                .ForMember(dest => dest.DateOfBirth, opt => opt.MapFrom(src => src.PersonalDetails.DateOfBirth))
                .ForMember(dest => dest.PrimaryGym, opt => opt.MapFrom(src => src.PrimaryGymId))
                .ForMember(dest => dest.Pin, opt => opt.Ignore())
                .ForMember(dest => dest.IsHappyToReceiveMarketingMessages, opt => opt.MapFrom(src => src.HasSubscribedToMarketingMessages));

            // Builds a new PersonData with fresh AddressData and ContactData on every map, so only
            // Postcode, email and phone are set inside those two. Unset values get defaults: a
            // guest with no PrimaryGym is sent with PrimaryGymId 0, and a null marketing choice is
            // sent as false. The CreateGuestRequestData map below inherits these rules through
            // IncludeBase.
            CreateMap<Guest, GuestData>()
                .ForMember(dest => dest.PersonalDetails, opt => opt.MapFrom((src) => new PersonData
                {
                    FirstName = src.FirstName,
                    LastName = src.LastName,
                    DateOfBirth = src.DateOfBirth,
                    Address = new AddressData
                    {
                        Postcode = src.Postcode
                    },
                    ContactDetails = new ContactData
                    {
                        EmailAddress = src.EmailAddress,
                        PhoneNumber = src.MobilePhoneNumber
                    }
                }))
                .ForMember(dest => dest.PrimaryGymId, opt => opt.MapFrom(src => src.PrimaryGym ?? 0))
                .ForMember(dest => dest.HasSubscribedToMarketingMessages, opt => opt.MapFrom(src => src.IsHappyToReceiveMarketingMessages ?? false));

            CreateMap<GymDistanceData, GymDistance>();

            // Requests and results of the guest client.
            CreateMap<Guest, CreateGuestRequestData>()
                .IncludeBase<Guest, GuestData>();
            // These maps have no member rules, so a member is copied only where its name matches
            // on both sides.
            CreateMap<Address, AddressData>();
            CreateMap<Contact, ContactData>();
            CreateMap<Person, ValidateGuestRequestData>();
            CreateMap<FieldValidationErrorResponse, ValidationError>();
            CreateMap<ValidateGuestActionResult, ValidateGuestResult>();
            CreateMap<CreateGuestActionResult, CreateGuestResult>();
            CreateMap<DeleteGuestRequestActionResult, DeleteGuestResult>();
        }
    }
}
