/*
 * AutoMapper configuration that turns the API booking contracts into the app's booking models,
 * registering nested maps so scheduled activities and availability convert along with their
 * parents.
 */
using AutoMapper;
using AutoMapper.Configuration;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Bookings
{
    public class BookingsMappingConfig : MapperConfigurationExpression
    {
        public BookingsMappingConfig()
        {
            CreateMap<MemberScheduledActivityData, MemberScheduledActivity>()
                .ForMember(a => a.ScheduledActivity, b => b.MapFrom(c => c.ScheduledActivity))
                .ForMember(a => a.Availability, b => b.MapFrom(c => c.Availability))
                .ForMember(a => a.UIState, b => b.MapFrom(c => c.Availability.MapActivityUiState()))
                .ForMember(a => a.IsNoActivitiesPlaceholder, b => b.Ignore())
                .ForMember(a => a.BookedGymSlot, b => b.Ignore())
                .ForMember(a => a.Accessibility, b => b.Ignore())
                .ForMember(a => a.Action, b => b.Ignore())
                .ForMember(a => a.IsUpdating, b => b.Ignore());


            CreateMap<ScheduledActivityData, ScheduledActivity>()
                .ForMember(a => a.Gym, b => b.MapFrom(c => c.Gym));

            CreateMap<AvailabilityData, Availability>();

            CreateMap<MemberBookingsData, MemberBookings>()
                .ForMember(a => a.AllBookings, b => b.MapFrom(c => c.AllBookings))
                .ForMember(a => a.GroupedBookings, b => b.Ignore())
                .ForMember(a => a.BookedActivities, b => b.Ignore());
        }
    }
}
