/*
 * Registers AutoMapper maps for shared address, contact, access window, location and translated
 * URL contracts.
 */
using AutoMapper.Configuration;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Shared
{
    public class SharedMappingConfig : MapperConfigurationExpression
    {
        public SharedMappingConfig()
        {
            CreateMap<AddressData, Address>();
            CreateMap<ContactData, Contact>();
            // DayOfWeek passes through its integer value into System.DayOfWeek, which counts
            // Sunday as 0; times are rebuilt from total milliseconds, so 9:30 becomes a TimeSpan
            // of 34,200,000 ms; RestrictionDate stays unset.
            CreateMap<DayTimeRestrictionData, DayTimeRestriction>()
                .ForMember(a => a.DayOfWeek, b => b.MapFrom(c => (System.DayOfWeek)(int)c.DayOfWeek))
                .ForMember(a => a.IsHoliday, b => b.MapFrom(c => c.IsHoliday))
                .ForMember(a => a.RestrictionDate, b => b.Ignore())
                .ForMember(a => a.StartTime, b => b.MapFrom(c => System.TimeSpan.FromMilliseconds(c.StartTime.TotalMilliseconds)))
                .ForMember(a => a.EndTime, b => b.MapFrom(c => System.TimeSpan.FromMilliseconds(c.EndTime.TotalMilliseconds)));
            CreateMap<GeoLocationData, GeoLocation>();
            CreateMap<LocationData, Location>()
                .ForMember(a => a.Address, b => b.MapFrom(c => c.Address))
                .ForMember(a => a.GeoLocation, b => b.MapFrom(c => c.GeoLocation));
            // The source property TranslatedUrl feeds Url, since the names differ.
            CreateMap<TranslatedUrlData, TranslatedUrl>()
                .ForMember(a => a.Url, b => b.MapFrom(c => c.TranslatedUrl));
        }
    }
}
