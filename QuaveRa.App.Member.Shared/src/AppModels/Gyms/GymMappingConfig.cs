/*
 * Configures AutoMapper maps from the API gym contracts to the gym models, one map per nesting
 * level. Mapping a GymData therefore also maps its access options and opening hours through the
 * maps below.
 */
using AutoMapper.Configuration;
using QuaveRa.App.Member.Shared.AppModels.Shared;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Gyms
{
    public class GymMappingConfig : MapperConfigurationExpression
    {
        public GymMappingConfig()
        {
            CreateMap<GymData, Gym>()
                .ForMember(a => a.ContactInfo, b => b.MapFrom(c => c.ContactInfo))
                .ForMember(a => a.GymAccess, b => b.MapFrom(c => c.GymAccess))
                .ForMember(a => a.Location, b => b.MapFrom((c => c.Location)));

            // IsClosed is ignored, so every mapped GymAccess has it false. ReopenDate has no rule
            // and is copied by its matching name.
            CreateMap<GymAccessData, GymAccess>()
                .ForMember(a => a.IsClosed, b => b.Ignore())
                .ForMember(a => a.AccessOptions, b => b.MapFrom(c => c.AccessOptions))
                .ForMember(a => a.OpeningHours, b => b.MapFrom(c => c.OpeningHours))
                .ForMember(a => a.StandardOpeningTimes, b => b.MapFrom(c => c.StandardOpeningTimes));
            
            CreateMap<GymAccessOptionsData, GymAccessOptions>();
            
            // The names differ here, so the API's OpeningHours list is routed into
            // OpeningHoursDescriptions, while IsAlwaysOpen is copied by name.
            CreateMap<OpeningHoursData, OpeningHours>()
                .ForMember(a => a.OpeningHoursDescriptions, b => b.MapFrom(c => c.OpeningHours));
        }
    }
}
